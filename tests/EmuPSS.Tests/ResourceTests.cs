/*
 * Checks that the program's embedded bitmaps, icons and tooltip strings load through reflection
 * and the form resource managers. It also checks that designer-built dialogs get their names and
 * captions, and that CommandName and RootFinding.BisectionMethod give known answers. The last test
 * checks that a setting saved by one process is read back by another. It compiles a small console
 * program at run time with CSharpCodeProvider and runs it twice through RunProbe: the first run
 * writes a fresh LastFileName and saves it, and the second run only reads it back.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
using Xunit;

namespace EmuPSS.Tests
{
    // Resources, the string pool, command names, root finding and user settings
    public class ResourceTests
    {
        [Fact]
        public void EveryBitmapOfTheResourceClassLoads()
        {
            // The Resources class is looked up by name in the program assembly. Its generated
            // properties are static and non-public, so without both binding flags the list comes
            // back empty.
            var bitmaps = typeof(CommandName).Assembly.GetType("EmuPSS.Properties.Resources")
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap)).ToList();

            // The count pins the resource set: adding or removing a bitmap changes it and must be
            // matched here.
            Assert.Equal(48, bitmaps.Count);
            // GetValue(null) runs each static getter, which reads the bitmap from the resource
            // stream.
            Assert.All(bitmaps, p => Assert.NotNull(p.GetValue(null)));
        }

        [Fact]
        public void EveryFormResourceLoads()
        {
            // Keys follow the designer's "control.Property" form, with "$this" standing for the
            // form itself.
            Assert.IsType<Icon>(new ComponentResourceManager(typeof(FrmMain)).GetObject("$this.Icon"));
            var fp = new ComponentResourceManager(typeof(FpControl));
            foreach (string key in new[] { "picHoseMount6", "picHoseMount4", "picHoseMount2", "picHose1", "picHose2", "picHose3", "picHose4", "picHose5" })
                Assert.IsType<Bitmap>(fp.GetObject(key + ".Image"));
            Assert.IsType<Bitmap>(new ComponentResourceManager(typeof(frmDialog)).GetObject("lblSoftName.Image"));
            var tank = new ComponentResourceManager(typeof(DlgTank));
            // A missing key gives no string, and NotEmpty then fails the test.
            Assert.NotEmpty(tank.GetString("numGrossStdVol.ToolTip"));
            Assert.NotEmpty(tank.GetString("label14.ToolTip"));
        }

        [Fact]
        public void DesignersReadEveryNameAndCaptionFromThePool()
        {
            using (var tank = new DlgTank())
                Assert.Equal("DlgTank", tank.Name);
            using (var wp = new DlgWp())
                Assert.Equal("Wash point", wp.Text);
        }

        [Fact]
        public void CommandNameNamesKnownCommandsAndMarksUnknownOnes()
        {
            // An unlisted combination of the three numbers returns the "(unknown)" marker instead
            // of throwing.
            Assert.Equal("Command 1/0/1", CommandName.Instance.Get(1, 0, 1));
            Assert.Equal("(unknown)", CommandName.Instance.Get(1, 2, 1));
        }

        [Fact]
        public void BisectionFindsTheRootOfRisingAndFallingFunctions()
        {
            // x*x reaching 2 on [0, 3] gives √2 ≈ 1.41421, checked to 5 decimals. 5 - 4x reaching
            // 0 on [0, 2] falls instead and gives 1.25, so both slopes are covered.
            Assert.Equal(Math.Sqrt(2), RootFinding.BisectionMethod(x => x * x, 0, 3, 1e-6, 2), 5);
            Assert.Equal(1.25, RootFinding.BisectionMethod(x => 5 - 4 * x, 0, 2, 1e-6, 0), 5);
        }

        [Fact]
        public void SavedSettingIsReadBackByANewProcess()
        {
            // a tiny program that sets (with a value) or reads LastFileName of the program's settings
            string dir = Path.Combine(Path.GetTempPath(), "EmuPSS.SettingsProbe");
            // The probe directory has a fixed name, so later runs reuse it and overwrite the
            // executable.
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(dir, "SettingsProbe.exe");
            string source = @"using System; using System.Configuration;
class Probe
{
    static void Main(string[] args)
    {
        Type t = System.Reflection.Assembly.LoadFrom(args[0]).GetType(""EmuPSS.Properties.Settings"");
        var settings = (ApplicationSettingsBase)t.GetProperty(""Default"").GetValue(null, null);
        if (args.Length > 1)
        {
            t.GetProperty(""LastFileName"").SetValue(settings, args[1], null);
            settings.Save();
        }
        Console.Write(t.GetProperty(""LastFileName"").GetValue(settings, null));
    }
}";
            // System.Configuration.dll is referenced because the probe casts to
            // ApplicationSettingsBase.
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Configuration.dll" }, exe) { GenerateExecutable = true };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
            Assert.False(compiled.Errors.HasErrors);

            // The probe loads the program assembly from this path with Assembly.LoadFrom.
            string program = typeof(CommandName).Assembly.Location;
            // A fresh GUID in the value keeps a value left by an earlier run from passing the
            // read-back check.
            string value = "site" + Guid.NewGuid().ToString("N") + ".emupss3";
            // With two arguments the probe sets, saves and prints the value. With only the path it
            // prints what was stored, so the second call proves the value lasted across processes.
            Assert.Equal(value, RunProbe(exe, program, value));
            Assert.Equal(value, RunProbe(exe, program));
        }

        static string RunProbe(string exe, params string[] args)
        {
            // Each argument is quoted so that paths with spaces stay one argument.
            string arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
            // On Mono the compiled executable is started through the mono command, with the exe
            // path placed before the arguments.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process p = Process.Start(info))
            {
                // Output is read to the end before WaitForExit, since waiting first can block when
                // the child fills the redirected pipe.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // A non-zero exit code, such as one from an exception in the probe, fails the
                // test.
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }
    }
}
