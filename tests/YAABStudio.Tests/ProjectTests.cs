/*
 * Tests YAABProject's file handling: a full save and load round trip, loading a Version 1 file,
 * refusing a Version 4 file, and keeping the Makefile's object list in step with its build rules.
 * Each test gets its own temporary file, deleted in Dispose. Projects are loaded through the
 * constructor that takes a file path.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace YAABStudio.Tests
{
    public class ProjectTests : IDisposable
    {
        string file = Path.GetTempFileName();

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void ProjectIsSavedAndLoaded()
        {
            YAABProject project = new YAABProject();
            project.Name = "Robot";
            project.Revision = _YAABRevision.YAABRev2;
            project.CustomClockFrequency = 8000000;
            project.Optimizer = _WinAVROptimizer.Os;
            project.PrintfLevel = _PrintfLevel.Float;
            project.FloatSupport = true;
            project.AdvancedOptions = true;
            project.CustomCFlags = "-DDEBUG";
            project.SourceFiles.Add("main.c");
            project.Libraries.Add("motor");
            project.SaveXML(file);

            // The constructor taking a path loads the project from that file.
            YAABProject loaded = new YAABProject(file);
            Assert.Equal("Robot", loaded.Name);
            Assert.Equal(_YAABRevision.YAABRev2, loaded.Revision);
            Assert.Equal(8000000u, loaded.CustomClockFrequency);
            Assert.Equal(_WinAVROptimizer.Os, loaded.Optimizer);
            Assert.Equal(_PrintfLevel.Float, loaded.PrintfLevel);
            Assert.True(loaded.FloatSupport);
            Assert.True(loaded.AdvancedOptions);
            Assert.Equal("-DDEBUG", loaded.CustomCFlags);
            Assert.Equal(new[] { "main.c" }, loaded.SourceFiles);
            Assert.Equal(new[] { "motor" }, loaded.Libraries);
        }

        [Fact]
        public void OlderProjectIsUpgraded()
        {
            // A Version 1 file has no FloatSupport or AdvancedOptions elements, and both must load
            // as false while the other fields are read as written.
            File.WriteAllText(file, "<YAABProject Version=\"1\"><Name>Old</Name><Revision>YAABRev0</Revision>"
                + "<CustomClockFrequency>0</CustomClockFrequency><Optimizer>O1</Optimizer><PrintfLevel>Minimum</PrintfLevel>"
                + "<UnsignedBitfields>False</UnsignedBitfields><PackStruct>True</PackStruct><ShortEnums>True</ShortEnums>"
                + "<CustomCFlags /><CustomLFlags /><SourceFiles><File>a.c</File></SourceFiles><Libraries /></YAABProject>");

            YAABProject loaded = new YAABProject(file);
            Assert.Equal("Old", loaded.Name);
            Assert.Equal(_YAABRevision.YAABRev0, loaded.Revision);
            Assert.Equal(_WinAVROptimizer.O1, loaded.Optimizer);
            Assert.False(loaded.FloatSupport);
            Assert.False(loaded.AdvancedOptions);
            Assert.Equal(new[] { "a.c" }, loaded.SourceFiles);
        }

        [Fact]
        public void NewerProjectIsRefused()
        {
            File.WriteAllText(file, "<YAABProject Version=\"4\"><Name>New</Name></YAABProject>");
            // Loading a newer version must throw exactly Exception, with a message holding "newer
            // version".
            Exception e = Assert.Throws<Exception>(() => new YAABProject(file));
            Assert.Contains("newer version", e.Message);
        }

        [Fact]
        public void MakefileObjectsMatchTheirRules()
        {
            YAABProject project = new YAABProject();
            project.SourceFiles.Add("src/Main.c");
            project.Libraries.Add("Motor");
            project.SaveMakefile(file);

            string[] lines = File.ReadAllLines(file);
            // The OBJECTS line is split on spaces and its first two words, "OBJECTS" and "=", are
            // skipped, leaving the object files.
            string[] objects = lines.Single(l => l.StartsWith("OBJECTS =")).Split(' ').Skip(2).ToArray();
            // Each rule line starting "build/" is cut at its colon to give its target.
            string[] targets = lines.Where(l => l.StartsWith("build/")).Select(l => l.Substring(0, l.IndexOf(':'))).ToArray();
            // The folder "src/" is dropped while the name's case is kept, and the library gets its
            // own object after the source.
            Assert.Equal(new[] { "build/Main.o", "build/Motor.o" }, objects);
            // Every listed object must have a rule, in the same order.
            Assert.Equal(objects, targets);
        }
    }
}
