#!/usr/bin/env bash
# Builds the program and its tests, then runs every test under Mono (inside xvfb-run when there
# is no display, with the window manager openbox).
set -eu
cd "$(dirname "$0")"
dotnet build tests/MouseJ.Tests/MouseJ.Tests.csproj -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  # openbox stands for the desktop's window manager, without which focus and activation differ.
  exec xvfb-run -a -s "-screen 0 1280x1024x24" sh -c 'openbox & sleep 1; exec mono "$@"' sh "$runner" tests/MouseJ.Tests/bin/Debug/net48/MouseJ.Tests.dll "$@"
fi
exec mono "$runner" tests/MouseJ.Tests/bin/Debug/net48/MouseJ.Tests.dll "$@"
