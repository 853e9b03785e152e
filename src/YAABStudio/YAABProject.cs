/*
 * Holds the settings of one YAAB Studio project and the code that saves and restores them and
 * turns them into build instructions. The constructors set defaults first, so loading a project
 * file only overwrites the fields its version knows about. SaveXML writes every field under the
 * current version number. LoadXML reads files of that version or older by falling through from the
 * newest fields to the oldest. LibPath, ControllerSize and SaveMakefile derive values from
 * Revision and the compiler options. SaveMakefile writes a GNU Make file for avr-gcc that builds
 * build/yaab.elf and the hex, eep and lss outputs.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace YAABStudio
{
    /// <summary>
    /// A class representing a YAAB Studio project.
    /// 
    /// Contains all the different options.
    /// </summary>
    public class YAABProject
    {
        /// <summary>
        /// The project version. Currently 3.
        /// </summary>
        const int ProjectVersion = 3;
        /// <summary>
        /// The project name
        /// </summary>
        public string Name;
        /// <summary>
        /// The YAAB revision
        /// </summary>
        public _YAABRevision Revision;
        /// <summary>
        /// Zero means no custom clock: SaveMakefile then writes F_CPU as 16000000UL; any other
        /// value is written as-is.
        /// </summary>
        public uint CustomClockFrequency;
        public bool AdvancedOptions;
        public bool FloatSupport;

        /// <summary>
        /// SaveMakefile writes this enum's name after a dash as the compiler flag, so O2 becomes
        /// -O2.
        /// </summary>
        public _WinAVROptimizer Optimizer;
        /// <summary>
        /// Only Minimum and Float change the linker settings in SaveMakefile; any other value
        /// leaves avr-libc's default printf.
        /// </summary>
        public _PrintfLevel PrintfLevel;
        /// <summary>
        /// Each of these three flags adds one gcc option when true: -funsigned-bitfields,
        /// -fpack-struct and -fshort-enums.
        /// </summary>
        public bool UnsignedBitfields;
        public bool PackStruct;
        public bool ShortEnums;
        /// <summary>
        /// Both strings are pasted verbatim onto the CFLAGS and LDFLAGS lines. Assigning null to
        /// either makes SaveXML throw when it calls ToString on them.
        /// </summary>
        public string CustomCFlags;
        public string CustomLFlags;

        /// <summary>
        /// Each entry becomes an object build/&lt;name without extension&gt;.o, compiled from the
        /// path as stored.
        /// </summary>
        public List<string> SourceFiles;
        /// <summary>
        /// Entries are bare names that SaveMakefile resolves to LibPath\&lt;name&gt;.c, so they
        /// should carry no extension.
        /// </summary>
        public List<string> Libraries;

        /// <summary>
        /// Project constructor
        /// </summary>
        public YAABProject()
        {
            // These defaults also stand for any field that an older project file does not contain.
            Name = "New Project";
            Revision = _YAABRevision.YAABRev1;
            CustomClockFrequency = 0;
            AdvancedOptions = false;
            FloatSupport = false;
            Optimizer = _WinAVROptimizer.O2;
            PrintfLevel = _PrintfLevel.Normal;
            UnsignedBitfields = true;
            PackStruct = true;
            ShortEnums = true;
            CustomCFlags = "";
            CustomLFlags = "";

            SourceFiles = new List<string>();
            Libraries = new List<string>();
        }

        /// <summary>
        /// Constructing a project by loading a file
        /// </summary>
        /// <param name="filename"></param>
        public YAABProject(string filename) : this()
        {
            // this() runs first, so the lists already exist and fields missing from older file
            // versions keep their defaults.
            this.LoadXML(filename);
        }
        /// <summary>
        /// Load a XML project file.
        /// </summary>
        /// <param name="filename">File to load</param>
        private void LoadXML(string filename)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            xDoc.XmlResolver = null;
            xDoc.Load(filename);

            // If the root element or its Version attribute is absent, SelectSingleNode gives null
            // and this line throws. A non-numeric value makes uint.Parse throw.
            uint version = uint.Parse(xDoc.SelectSingleNode("YAABProject").Attributes["Version"].InnerText);
            // Older versions are accepted below. Only files written by a newer format are refused.
            if (version > ProjectVersion)
            {
                throw new Exception("This project was made by a newer version of YAAB Studio. Please update YAABStudio and try again.");
            }

            // goto case chains the versions: a version 3 file reads FloatSupport, then the version
            // 2 field, then every version 1 field. A version 2 file skips FloatSupport, which
            // stays false. Version 0 falls to default and keeps every constructor value.
            switch (version)
            {
                case 3:
                    // From version 3: Float support
                    FloatSupport = bool.Parse(xDoc.SelectSingleNode("YAABProject/FloatSupport").InnerText);
                    goto case 2;
                case 2:
                    // From version 2: Simple/advanced build options
                    AdvancedOptions = bool.Parse(xDoc.SelectSingleNode("YAABProject/AdvancedOptions").InnerText);
                    goto case 1;
                case 1:
                    Name = xDoc.SelectSingleNode("YAABProject/Name").InnerText;
                    Revision = (_YAABRevision)Enum.Parse(typeof(_YAABRevision), xDoc.SelectSingleNode("YAABProject/Revision").InnerText);
                    // The Enum.Parse calls expect the member names that SaveXML writes via
                    // ToString; an unknown name or a missing element throws and aborts the load.
                    CustomClockFrequency = uint.Parse(xDoc.SelectSingleNode("YAABProject/CustomClockFrequency").InnerText);
                    Optimizer = (_WinAVROptimizer)Enum.Parse(typeof(_WinAVROptimizer), xDoc.SelectSingleNode("YAABProject/Optimizer").InnerText);
                    PrintfLevel = (_PrintfLevel)Enum.Parse(typeof(_PrintfLevel), xDoc.SelectSingleNode("YAABProject/PrintfLevel").InnerText);
                    Revision = (_YAABRevision)Enum.Parse(typeof(_YAABRevision), xDoc.SelectSingleNode("YAABProject/Revision").InnerText);
                    UnsignedBitfields = bool.Parse(xDoc.SelectSingleNode("YAABProject/UnsignedBitfields").InnerText);
                    PackStruct = bool.Parse(xDoc.SelectSingleNode("YAABProject/PackStruct").InnerText);
                    ShortEnums = bool.Parse(xDoc.SelectSingleNode("YAABProject/ShortEnums").InnerText);
                    CustomCFlags = xDoc.SelectSingleNode("YAABProject/CustomCFlags").InnerText;
                    CustomLFlags = xDoc.SelectSingleNode("YAABProject/CustomLFlags").InnerText;
                    // Entries are appended in document order to the empty lists made by the
                    // constructor.
                    foreach (XmlNode file in xDoc.SelectNodes("YAABProject/SourceFiles/File"))
                    {
                        SourceFiles.Add(file.InnerText);
                    }
                    foreach (XmlNode lib in xDoc.SelectNodes("YAABProject/Libraries/Library"))
                    {
                        Libraries.Add(lib.InnerText);
                    }
                    break;
                default:
                    break;
            }

            
        }
        /// <summary>
        /// Save the project
        /// </summary>
        /// <param name="filename">The filename to save to</param>
        public void SaveXML(string filename)
        {
            // The root always carries the current ProjectVersion, so a saved file is read back
            // through the case 3 path. Child order differs from LoadXML, but loading selects
            // elements by name, so order does not matter.
            XmlDocument xDoc = new XmlDocument();
            XmlNode root = xDoc.CreateNode(XmlNodeType.Element, "YAABProject", "");
            XmlAttribute versionAttribute = xDoc.CreateAttribute("Version");
            versionAttribute.Value = ProjectVersion.ToString();
            root.Attributes.Append(versionAttribute);

            XmlNode _name = xDoc.CreateNode(XmlNodeType.Element, "Name", "");
            _name.InnerText = Name;
            root.AppendChild(_name);

            XmlNode _rev = xDoc.CreateNode(XmlNodeType.Element, "Revision", "");
            _rev.InnerText = Revision.ToString();
            root.AppendChild(_rev);

            XmlNode _clk = xDoc.CreateNode(XmlNodeType.Element, "CustomClockFrequency", "");
            _clk.InnerText = CustomClockFrequency.ToString();
            root.AppendChild(_clk);

            XmlNode _opt = xDoc.CreateNode(XmlNodeType.Element, "Optimizer", "");
            _opt.InnerText = this.Optimizer.ToString();
            root.AppendChild(_opt);

            XmlNode _prf = xDoc.CreateNode(XmlNodeType.Element, "PrintfLevel", "");
            _prf.InnerText = this.PrintfLevel.ToString();
            root.AppendChild(_prf);

            XmlNode _unb = xDoc.CreateNode(XmlNodeType.Element, "UnsignedBitfields", "");
            _unb.InnerText = this.UnsignedBitfields.ToString();
            root.AppendChild(_unb);

            // AdvancedOptions and FloatSupport are always written, because a version 3 load
            // requires both elements.
            XmlNode _adv = xDoc.CreateNode(XmlNodeType.Element, "AdvancedOptions", "");
            _adv.InnerText = this.AdvancedOptions.ToString();
            root.AppendChild(_adv);

            XmlNode _flt = xDoc.CreateNode(XmlNodeType.Element, "FloatSupport", "");
            _flt.InnerText = this.FloatSupport.ToString();
            root.AppendChild(_flt);

            XmlNode _pck = xDoc.CreateNode(XmlNodeType.Element, "PackStruct", "");
            _pck.InnerText = this.PackStruct.ToString();
            root.AppendChild(_pck);

            XmlNode _sen = xDoc.CreateNode(XmlNodeType.Element, "ShortEnums", "");
            _sen.InnerText = this.ShortEnums.ToString();
            root.AppendChild(_sen);

            XmlNode _ccf = xDoc.CreateNode(XmlNodeType.Element, "CustomCFlags", "");
            _ccf.InnerText = this.CustomCFlags.ToString();
            root.AppendChild(_ccf);

            XmlNode _clf = xDoc.CreateNode(XmlNodeType.Element, "CustomLFlags", "");
            _clf.InnerText = this.CustomLFlags.ToString();
            root.AppendChild(_clf);

            XmlNode _src = xDoc.CreateNode(XmlNodeType.Element, "SourceFiles", "");
            foreach (string file in this.SourceFiles)
            {
                XmlNode _a = xDoc.CreateNode(XmlNodeType.Element, "File", "");
                _a.InnerText = file;
                _src.AppendChild(_a);
            }
            root.AppendChild(_src);

            XmlNode _lib = xDoc.CreateNode(XmlNodeType.Element, "Libraries", "");
            foreach (string file in this.Libraries)
            {
                XmlNode _a = xDoc.CreateNode(XmlNodeType.Element, "Library", "");
                _a.InnerText = file;
                _lib.AppendChild(_a);
            }
            root.AppendChild(_lib);
 
            // The root is attached only after all of its children are built; Save then writes the
            // whole tree.
            xDoc.AppendChild(root);

            // XmlDocument.Save overwrites an existing file at this path.
            xDoc.Save(filename);
        }
        /// <summary>
        /// Returns the path where the YAAB Libraries are stored
        /// </summary>
        public string LibPath
        {
            get
            {
                // Revisions 1 and 2 both map to the yaab_1 folder. An unrecognised revision gives
                // an empty string, which SaveMakefile would put into INCLUDES as -I"".
                switch(Revision) {
                    case _YAABRevision.YAABRev0:
                        return Application.StartupPath + "\\Libraries\\yaab_0";
                    case _YAABRevision.YAABRev1:
                        return Application.StartupPath + "\\Libraries\\yaab_1";
                     case _YAABRevision.YAABRev2:
                        return Application.StartupPath + "\\Libraries\\yaab_1";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Returns the controller flash size
        /// </summary>
        public uint ControllerSize
        {
            get
            {
                // Blocks times 128 bytes: 0x70 blocks give 14336 bytes and 0xF0 blocks give 30720,
                // the same values YAAB.flashSize returns for those revisions.
                switch (Revision)
                {
                    case _YAABRevision.YAABRev0:
                        return 0x70 * 128;
                    case _YAABRevision.YAABRev1:
                        return 0x70 * 128;
                    case _YAABRevision.YAABRev2:
                        return 0x0F0 * 128;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Save a GNU Make makefile for building the project source code.
        /// </summary>
        /// <param name="filename">The filename to save to</param>
        public void SaveMakefile(string filename)
        {
            // The whole makefile is built in memory as one string with CRLF line ends and written
            // only at the end.
            string mk = "";
            mk += "###############################################################################\r\n";
            mk += "# YAAB Studio Generated makefile\r\n";
            mk += "###############################################################################\r\n";
            mk += "\r\n";
            mk += "## General Flags\r\n";
            mk += "PROJECT = " + this.Name + "\r\n";
            // This compares the underlying enum values, so YAABRev2 and any member with a higher
            // value select atmega328p.
            if (Revision >= _YAABRevision.YAABRev2)
                mk += "MCU = atmega328p\r\n";
            else
                mk += "MCU = atmega168\r\n";
            mk += "TARGET = build/yaab.elf\r\n";
            mk += "CC = avr-gcc\r\n";
            mk += "\r\n";
            mk += "## Options common to compile, link and assembly rules\r\n";
            mk += "COMMON = -mmcu=$(MCU)\r\n";
            mk += "\r\n";
            mk += "## Compile options common for all C compilation units.\r\n";
            mk += "CFLAGS = $(COMMON)\r\n";
            // Example: CustomClockFrequency 8000000 with the O2 optimizer yields
            // "-DF_CPU=8000000UL -O2"; a frequency of 0 yields "-DF_CPU=16000000UL -O2".
            mk += "CFLAGS += -Wall -gdwarf-2 -std=gnu99                       -DF_CPU=";
            if (CustomClockFrequency != 0)
                mk += CustomClockFrequency.ToString();
            else
                mk += "16000000";
            mk += "UL -" + this.Optimizer.ToString();
            if (UnsignedBitfields)
                mk += " -funsigned-bitfields";
            if (PackStruct)
                mk += " -fpack-struct";
            if (ShortEnums)
                mk += " -fshort-enums";
            // A space is added even when CustomCFlags is empty, so the line then ends in a
            // trailing space.
            mk += " " + CustomCFlags + "\r\n";
            // Each compile writes a dependency file into build/dep; the -include lines at the
            // bottom read these files back in.
            mk += "CFLAGS += -MD -MP -MT $(*F).o -MF build/dep/$(@F).d \r\n";
            mk += "\r\n";
            mk += "## Assembly specific flags\r\n";
            mk += "ASMFLAGS = $(COMMON)\r\n";
            mk += "ASMFLAGS += $(CFLAGS)\r\n";
            mk += "ASMFLAGS += -x assembler-with-cpp -Wa,-gdwarf2\r\n";
            mk += "\r\n";
            mk += "## Linker flags\r\n";
            mk += "LDFLAGS = $(COMMON)\r\n";
            mk += "LDFLAGS +=  -Wl,-Map=build/yaab.map " + CustomLFlags + "\r\n";

            // With avr-libc, -u vfprintf makes the linker pull vfprintf from the chosen
            // replacement library instead of the default one.
            if (PrintfLevel == _PrintfLevel.Minimum)
            {
                mk += "## Printf minimum\r\n";
                mk += "LDFLAGS += -Wl,-u,vfprintf\r\n";
                mk += "LIBS += -lprintf_min\r\n";
            }
            else if (PrintfLevel == _PrintfLevel.Float)
            {
                mk += "## Printf float\r\n";
                mk += "LDFLAGS += -Wl,-u,vfprintf\r\n";
                mk += "LIBS += -lprintf_flt\r\n";
            }
            else
            {
                mk += "## Printf normal (no changes necessary)\r\n";
            }
            // libm is linked whenever FloatSupport is set, whatever PrintfLevel is.
            if (FloatSupport)
            {
                mk += "LIBS += -lm\r\n";
            }
            mk += "\r\n";
            mk += "## Intel Hex file production flags\r\n";
            mk += "HEX_FLASH_FLAGS = -R .eeprom -R .fuse -R .lock -R .signature\r\n";
            mk += "\r\n";
            mk += "HEX_EEPROM_FLAGS = -j .eeprom\r\n";
            mk += "HEX_EEPROM_FLAGS += --set-section-flags=.eeprom=\"alloc,load\"\r\n";
            mk += "HEX_EEPROM_FLAGS += --change-section-lma .eeprom=0 --no-change-warnings\r\n";
            mk += "\r\n";
            mk += "## Include Directories\r\n";
            // Every compile rule uses INCLUDES, so sources can include headers from the revision's
            // library folder.
            mk += "INCLUDES = -I\"" + this.LibPath + "\" \r\n";
            mk += "\r\n";
            mk += "## Objects that must be built in order to link\r\n";
            mk += "OBJECTS =";
            // The OBJECTS list uses each name without its extension for both lists, so it must
            // match the targets of the compile rules below.
            foreach (string file in this.SourceFiles)
            {
                mk += " build/" + Path.GetFileNameWithoutExtension(file) + ".o";
            }
            foreach (string file in this.Libraries)
            {
                mk += " build/" + Path.GetFileNameWithoutExtension(file) + ".o";
            }
            mk += "\r\n";
            mk += "## Objects explicitly added by the user\r\n";
            mk += "LINKONLYOBJECTS = \r\n";
            mk += "\r\n";
            mk += "## Build\r\n";
            mk += "all: $(TARGET) build/yaab.hex build/yaab.eep build/yaab.lss size\r\n";
            mk += "\r\n";
            mk += "## Compile\r\n";
            foreach (string file in this.SourceFiles)
            {
                // Spaces in the source path are escaped for make. Example: C:\src\main.c gives the
                // rule "build/main.o: C:\src\main.c".
                mk += "build/" + Path.GetFileNameWithoutExtension(file) + ".o: " + file.Replace(" ", "\\ ") + "\r\n";
                mk += "\t$(CC) $(INCLUDES) $(CFLAGS) -c  \"$<\" -o \"$@\"\r\n";
                mk += "\t\r\n";
            }
            foreach (string file in this.Libraries)
            {
                mk += "build/" + file + ".o: " + (this.LibPath + "\\" + file + ".c").Replace(" ", "\\ ") + "\r\n";
                mk += "\t$(CC) $(INCLUDES) $(CFLAGS) -c  \"$<\" -o \"$@\"\r\n";
                mk += "\t\r\n";
            }
            mk += "##Link\r\n";
            mk += "$(TARGET): $(OBJECTS)\r\n";
            mk += "\t $(CC) $(LDFLAGS) $(OBJECTS) $(LINKONLYOBJECTS) $(LIBDIRS) $(LIBS) -o $(TARGET)\r\n";
            mk += "\r\n";
            // Pattern rules derive the hex, eep and lss files from the linked elf named in TARGET.
            mk += "%.hex: $(TARGET)\r\n";
            mk += "\tavr-objcopy -O ihex $(HEX_FLASH_FLAGS)  $< $@\r\n";
            mk += "\r\n";
            mk += "%.eep: $(TARGET)\r\n";
            // The leading dash and "|| exit 0" keep the build going when the program has no
            // .eeprom section to extract.
            mk += "\t-avr-objcopy $(HEX_EEPROM_FLAGS) -O ihex $< $@ || exit 0\r\n";
            mk += "\r\n";
            mk += "%.lss: $(TARGET)\r\n";
            mk += "\tavr-objdump -h -S $< > $@\r\n";
            mk += "\r\n";
            // avr-size reports flash and RAM use for the chosen MCU after every full build.
            mk += "size: ${TARGET}\r\n";
            mk += "\t@echo\r\n";
            mk += "\t@avr-size -C --mcu=${MCU} ${TARGET}\r\n";
            mk += "\r\n";
            mk += "## Clean target\r\n";
            mk += ".PHONY: clean\r\n";
            mk += "clean:\r\n";
            mk += "\t-rm -rf $(OBJECTS) build\r\n";
            mk += "\r\n";
            mk += "## Other dependencies\r\n";
            // These shell calls run each time make parses the file: build is deleted and then
            // recreated with build/dep, so each run starts from an empty build folder. The
            // wildcards are expanded after the deletion on the same line and find nothing.
            mk += "-include $(shell rm -rf build 2>/dev/null) $(wildcard build/*)\r\n";
            mk += "-include $(shell mkdir build 2>/dev/null) $(wildcard build/*)\r\n";
            mk += "-include $(shell mkdir build/dep 2>/dev/null) $(wildcard build/dep/*)\r\n";

            // FileMode.Create replaces any existing file. The StreamWriter uses its default UTF-8
            // encoding, and closing it also closes the FileStream.
            FileStream _fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
            StreamWriter _writer = new StreamWriter(_fs);
            _writer.Write(mk);
            _writer.Flush();
            _writer.Close();
        }
    }
}
