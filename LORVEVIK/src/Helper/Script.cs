/*
 * Wraps a KScriptRunner around a script file read from Content/Scripts/<name>.ks: the constructor
 * loads the first file, Reload hands another file to the same runner, and AddExtension and Run
 * pass straight through.
 */
using KScript;
using System.IO;

namespace LORVEVIK.Helper
{
    public class Script
    {
        protected KScriptRunner script;

        public Script(string filename)
        {
            filename = "Content/Scripts/" + filename + ".ks";
            // FileMode.Open throws when the file is missing, so no runner is created.
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            script = new KScriptRunner(fs);
        }

        public void Reload(string filename)
        {
            filename = "Content/Scripts/" + filename + ".ks";
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            script.LoadFile(fs);
        }

        public void AddExtension(KScript.Extend order)
        {
            script.AddExtension(order);
        }

        public void Run()
        {
            script.Run();
        }
    }
}
