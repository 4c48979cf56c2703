#!/usr/bin/env bash
# Stand-in for the update server that the version check (DataVersionForm) reads: serves this
# folder (version.xml and the stand-in installer it names) on localhost:8470, where the setting
# VersionUrl points.
set -e
cd "$(dirname "$0")"
[ -f MouseJ_setup.exe ] || mcs -nologo -out:MouseJ_setup.exe MouseJ_setup.cs
exec python3 -m http.server 8470 --bind localhost
