// Stand-in for the MouseJ installer that the update server offers: it installs nothing and only
// says that it ran. serve.sh builds it into MouseJ_setup.exe.
class Setup {
    static void Main() {
        System.Console.WriteLine("MouseJ stand-in installer: nothing to install.");
    }
}
