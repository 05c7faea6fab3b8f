// Stand-in machine data: the registrations of a Windows machine's media components, which this
// Linux machine does not have. Write() empties the private Mono registry (MONO_REGISTRY_PATH and
// $HOME/.mono/registry) and writes a sample set: DirectShow filters with REGFILTER2 filter data,
// DMOs in the audio- and video-decoder categories, a per-user filter, Media Foundation
// transforms, preferred handlers, and the server files they point at (copies of this program,
// which carries version information). It also places the stand-in registration tool under the
// file name the program starts. Names the program hides are written in their stored form.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace SampleData
{
    public static class MachineData
    {
        public const string VideoFilter = "5A3E0C11-0001-4C6B-9D4E-000000000001";
        public const string AudioFilter = "5A3E0C11-0001-4C6B-9D4E-000000000002";
        public const string StreamFilter = "5A3E0C11-0001-4C6B-9D4E-000000000003";
        public const string UserFilter = "5A3E0C11-0001-4C6B-9D4E-000000000004";
        public const string OrphanFilter = "5A3E0C11-0001-4C6B-9D4E-000000000005";
        public const string AudioDmo = "5A3E0C11-0002-4C6B-9D4E-000000000011";
        public const string VideoDmo = "5A3E0C11-0002-4C6B-9D4E-000000000012";
        public const string AudioTransform = "5A3E0C11-0003-4C6B-9D4E-000000000021";
        public const string VideoTransform = "5A3E0C11-0003-4C6B-9D4E-000000000022";
        public const string LegacyTransform = "5A3E0C11-0003-4C6B-9D4E-000000000023";
        public const string MissingHandler = "5A3E0C11-0009-4C6B-9D4E-000000000099";

        public static readonly Guid Video = new Guid("73646976-0000-0010-8000-00AA00389B71");
        public static readonly Guid Audio = new Guid("73647561-0000-0010-8000-00AA00389B71");
        public static readonly Guid Stream = new Guid("E436EB83-524F-11CE-9F53-0020AF0BA770");
        public static readonly Guid H264 = new Guid("34363248-0000-0010-8000-00AA00389B71");
        public static readonly Guid Pcm = new Guid("00000001-0000-0010-8000-00AA00389B71");
        public static readonly Guid MpegSystem = new Guid("E436EB84-524F-11CE-9F53-0020AF0BA770");
        public static readonly Guid CodecMerit = new Guid("88A7CB15-7B07-4A34-9128-E64C6703C4D3");
        public static readonly Guid D3DAware = new Guid("EAA35C29-775E-488E-9B61-B3283E49583B");
        public static readonly Guid D3D11Aware = new Guid("206B4FC8-FCF9-4C51-AFE3-9764369E33A0");

        public const string Filters = @"CLSID\{083863F1-70DE-11d0-BD40-00A0C911CE86}\Instance\";
        public const string UserFilters = @"Software\Classes\CLSID\{083863F1-70DE-11d0-BD40-00A0C911CE86}\Instance\";
        public const string Dmos = @"DirectShow\MediaObjects\";
        public const string AudioDecoders = @"DirectShow\MediaObjects\Categories\57f2db8b-e6bb-4513-9d43-dcd2a6593125\";
        public const string VideoDecoders = @"DirectShow\MediaObjects\Categories\4a69b442-28be-4991-969c-b500adf5d8a8\";
        public const string Transforms = @"MediaFoundation\Transforms\";
        public const string Wow = @"Wow6432Node\";

        // Names the program hides, in their stored form.
        public static readonly string FriendlyName = TextDecoder.Decode(new byte[] { 212, 0, 195, 0, 208, 0, 212, 0, 200, 0, 221, 0, 213, 0, 223, 0, 255, 0, 216, 0, 220, 0, 247, 0 });
        public static readonly string FilterData = TextDecoder.Decode(new byte[] { 208, 0, 216, 0, 208, 0, 197, 0, 195, 0, 212, 0, 245, 0, 221, 0, 197, 0, 247, 0 });
        public static readonly string InputTypes = TextDecoder.Decode(new byte[] { 194, 0, 223, 0, 193, 0, 196, 0, 229, 0, 197, 0, 200, 0, 193, 0, 212, 0, 248, 0 });
        public static readonly string OutputTypes = TextDecoder.Decode(new byte[] { 194, 0, 196, 0, 193, 0, 193, 0, 229, 0, 197, 0, 196, 0, 200, 0, 197, 0, 212, 0, 254, 0 });
        public static readonly string TransformFlags = TextDecoder.Decode(new byte[] { 194, 0, 247, 0, 208, 0, 221, 0, 247, 0, 229, 0, 214, 0, 252, 0 });
        public static readonly string AttributesValue = TextDecoder.Decode(new byte[] { 194, 0, 197, 0, 197, 0, 195, 0, 211, 0, 216, 0, 196, 0, 197, 0, 212, 0, 240, 0 });
        public static readonly string Open = TextDecoder.Decode(new byte[] { 202, 0 });
        public static readonly string Close = TextDecoder.Decode(new byte[] { 204, 0 });
        static readonly string ClassKey = TextDecoder.Decode(new byte[] { 237, 0, 253, 0, 248, 0, 226, 0, 245, 0, 242, 0 });
        static readonly string WowClassKey = TextDecoder.Decode(new byte[] { 237, 0, 222, 0, 248, 0, 135, 0, 253, 0, 130, 0, 237, 0, 255, 0, 213, 0, 222, 0, 212, 0, 131, 0, 242, 0, 133, 0, 226, 0, 198, 0, 245, 0, 230, 0 });
        static readonly string ServerKey = TextDecoder.Decode(new byte[] { 131, 0, 248, 0, 195, 0, 193, 0, 199, 0, 222, 0, 212, 0, 226, 0, 210, 0, 195, 0, 195, 0, 212, 0, 223, 0, 130, 0, 237, 0 });
        public static readonly string RegistrationTool = TextDecoder.Decode(new byte[] { 212, 0, 212, 0, 212, 0, 194, 0, 131, 0, 130, 0, 195, 0, 199, 0, 159, 0, 214, 0, 201, 0, 195, 0 });

        /// <summary>The server file of the samples: a PE image with a 64-bit machine field.</summary>
        public static string ServerFile(string directory) { return Path.Combine(directory, "sample64.dll"); }

        public static void Main(string[] args)
        {
            Write(args.Length > 0 ? args[0] : Directory.GetCurrentDirectory());
        }

        public static void Write(string directory)
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"))) {
                throw new InvalidOperationException("MONO_REGISTRY_PATH must point at a private registry.");
            }
            Directory.CreateDirectory(directory);
            Clear(Registry.ClassesRoot);
            Clear(Registry.LocalMachine);
            Clear(Registry.CurrentUser);

            var server = ServerFile(directory);
            var image = File.ReadAllBytes(typeof(MachineData).Assembly.Location);
            var header = BitConverter.ToInt32(image, 60);
            // Offset 60 of a PE image holds the offset of the PE signature, and the COFF machine
            // field follows that signature's four bytes. Writing 0x8664 (x64) there makes the copy
            // look 64-bit to code that reads only this field. The rest of the file is still this
            // program's managed image, so it is not a real native 64-bit server DLL.
            BitConverter.GetBytes((ushort)0x8664).CopyTo(image, header + 4);
            File.WriteAllBytes(server, image);
            File.WriteAllText(Path.Combine(directory, "notpe.dll"), "not a program");
            var tool = Path.Combine(directory, RegistrationTool);
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(MachineData).Assembly.Location), "regtool.py"), tool, true);
            System.Diagnostics.Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();

            Filter("", VideoFilter, "Sample Video Decoder", 0x600000, server, Pin(0, Video, H264), Pin(8, Video, H264));
            Filter(Wow, VideoFilter, "Sample Video Decoder (32-bit)", 0x200000, server, Pin(0, Video, H264), Pin(8, Video, H264));
            Filter("", AudioFilter, "Sample Audio Renderer", 0x800000, server, Pin(0, Audio, Pcm));
            Filter(Wow, StreamFilter, "Sample Stream Splitter", 0x400000, server, Pin(0, Stream, MpegSystem), Pin(8, Video, H264), Pin(8, Audio, Pcm));
            Filter("", OrphanFilter, "Sample Orphan Filter", 0x200000, Path.Combine(directory, "gone.dll"), Pin(0, Video, H264));
            using (var key = Registry.CurrentUser.CreateSubKey(UserFilters + Braced(UserFilter))) {
                key.SetValue(FriendlyName, "Sample User Filter");
                key.SetValue(FilterData, Data(0x600000, Pin(0, Video, H264)), RegistryValueKind.Binary);
            }
            Server("", UserFilter, "Sample User Filter", server);

            Dmo("", AudioDecoders, AudioDmo, "Sample Audio DMO", server, Audio, Pcm);
            Dmo(Wow, AudioDecoders, AudioDmo, "Sample Audio DMO", server, Audio, Pcm);
            Dmo("", VideoDecoders, VideoDmo, "Sample Video DMO", server, Video, H264);

            // Flags 0x4 and 0x20, no attribute value: the awareness is asked of the transform (COM).
            Transform("", AudioTransform, "Sample Audio Transform", 0x24, null, server, Audio, Pcm);
            // A merit and both awareness attributes (D3D9 aware, not D3D11 aware).
            Transform("", VideoTransform, "Sample Video Transform", null, Attributes(0x300000, 1, 0), server, Video, H264);
            Transform(Wow, VideoTransform, "Sample Video Transform", null, Attributes(0x100000, 1, 1), server, Video, H264);
            Transform(Wow, LegacyTransform, "Sample Legacy Transform", 0x4, Attributes(0x100000, 0, 0), server, Stream, MpegSystem);

            Preferred(@"SOFTWARE\Microsoft\DirectShow\Preferred", H264, VideoFilter);
            Preferred(@"SOFTWARE\Microsoft\DirectShow\Preferred", Pcm, AudioFilter);
            Preferred(@"SOFTWARE\Microsoft\DirectShow\Preferred", MpegSystem, MissingHandler);
            Preferred(@"SOFTWARE\Wow6432Node\Microsoft\DirectShow\Preferred", MpegSystem, StreamFilter);
            Preferred(@"SOFTWARE\Classes\MediaFoundation\Transforms\Preferred", H264, VideoTransform);
            Preferred(@"SOFTWARE\Classes\MediaFoundation\Transforms\Preferred", Pcm, AudioTransform);
            Preferred(@"SOFTWARE\Classes\Wow6432Node\MediaFoundation\Transforms\Preferred", MpegSystem, LegacyTransform);

            Registry.ClassesRoot.Flush();
            Registry.LocalMachine.Flush();
            Registry.CurrentUser.Flush();
        }

        public static string Braced(string id) { return Open + id + Close; }

        /// <summary>The key the program reads a component's server path from, in a view.</summary>
        public static string ServerPathKey(string view, string id)
        {
            return (view == "" ? ClassKey : WowClassKey) + Braced(id) + ServerKey;
        }

        static void Clear(RegistryKey root)
        {
            foreach (var name in root.GetSubKeyNames()) {
                root.DeleteSubKeyTree(name);
            }
        }

        static byte[][] Pin(int flags, Guid major, Guid subtype)
        {
            return new[] { BitConverter.GetBytes(flags), major.ToByteArray(), subtype.ToByteArray() };
        }

        /// <summary>REGFILTER2 filter data: version, merit, pin count, then per pin "0pi3", flags,
        /// instances, type count, medium count, category, its type ("0ty3", reserved, offsets of
        /// major type and subtype), and the GUIDs at the end.</summary>
        public static byte[] Data(uint merit, params byte[][][] pins)
        {
            var head = new List<byte>();
            head.AddRange(BitConverter.GetBytes(2));
            head.AddRange(BitConverter.GetBytes(merit));
            head.AddRange(BitConverter.GetBytes(pins.Length));
            var guidStart = 12 + pins.Length * (24 + 16);
            var guids = new List<byte>();
            for (var index = 0; index < pins.Length; index++) {
                head.AddRange(new byte[] { (byte)'0', (byte)'p', (byte)'i', (byte)'3' });
                head.AddRange(pins[index][0]);
                head.AddRange(BitConverter.GetBytes(0));
                head.AddRange(BitConverter.GetBytes(1));
                head.AddRange(BitConverter.GetBytes(0));
                head.AddRange(BitConverter.GetBytes(0));
                head.AddRange(new byte[] { (byte)'0', (byte)'t', (byte)'y', (byte)'3' });
                head.AddRange(BitConverter.GetBytes(0));
                head.AddRange(BitConverter.GetBytes(guidStart + guids.Count));
                guids.AddRange(pins[index][1]);
                head.AddRange(BitConverter.GetBytes(guidStart + guids.Count));
                guids.AddRange(pins[index][2]);
            }
            head.AddRange(guids);
            return head.ToArray();
        }

        /// <summary>A serialized attribute store (MFGetAttributesAsBlob layout) with the codec merit
        /// and the two awareness attributes, all UINT32.</summary>
        public static byte[] Attributes(uint merit, uint d3dAware, uint d3d11Aware)
        {
            var blob = new List<byte>();
            blob.AddRange(BitConverter.GetBytes(0x494D4641));
            blob.AddRange(BitConverter.GetBytes(3));
            var keys = new[] { CodecMerit, D3DAware, D3D11Aware };
            var values = new[] { merit, d3dAware, d3d11Aware };
            for (var index = 0; index < 3; index++) {
                blob.AddRange(keys[index].ToByteArray());
                blob.AddRange(BitConverter.GetBytes(19L));
                blob.AddRange(BitConverter.GetBytes((ulong)values[index]));
            }
            return blob.ToArray();
        }

        static byte[] Types(Guid major, Guid subtype)
        {
            var data = new List<byte>(major.ToByteArray());
            data.AddRange(subtype.ToByteArray());
            return data.ToArray();
        }

        static void Server(string view, string id, string name, string path)
        {
            using (var key = Registry.ClassesRoot.CreateSubKey((view == "" ? ClassKey : WowClassKey) + Braced(id))) {
                key.SetValue("", name);
            }
            using (var key = Registry.ClassesRoot.CreateSubKey(ServerPathKey(view, id))) {
                key.SetValue("", path);
            }
        }

        static void Filter(string view, string id, string name, uint merit, string path, params byte[][][] pins)
        {
            using (var key = Registry.ClassesRoot.CreateSubKey(view + Filters + Braced(id))) {
                key.SetValue(FriendlyName, name);
                key.SetValue(FilterData, Data(merit, pins), RegistryValueKind.Binary);
            }
            Server(view, id, name, path);
        }

        static void Dmo(string view, string category, string id, string name, string path, Guid major, Guid subtype)
        {
            using (var key = Registry.ClassesRoot.CreateSubKey(view + Dmos + id)) {
                key.SetValue("", name);
                key.SetValue(InputTypes, Types(major, subtype), RegistryValueKind.Binary);
                key.SetValue(OutputTypes, Types(major, Pcm == subtype ? subtype : H264), RegistryValueKind.Binary);
            }
            Registry.ClassesRoot.CreateSubKey(view + category + id).Close();
            Server(view, id, name, path);
        }

        static void Transform(string view, string id, string name, int? flags, byte[] attributes, string path, Guid major, Guid subtype)
        {
            using (var key = Registry.ClassesRoot.CreateSubKey(view + Transforms + id)) {
                key.SetValue("", name);
                key.SetValue(InputTypes, Types(major, subtype), RegistryValueKind.Binary);
                key.SetValue(OutputTypes, Types(major, subtype), RegistryValueKind.Binary);
                if (flags.HasValue) {
                    key.SetValue(TransformFlags, flags.Value, RegistryValueKind.DWord);
                }
                if (attributes != null) {
                    key.SetValue(AttributesValue, attributes, RegistryValueKind.Binary);
                }
            }
            Server(view, id, name, path);
        }

        static void Preferred(string path, Guid subtype, string handler)
        {
            using (var key = Registry.LocalMachine.CreateSubKey(path)) {
                key.SetValue(subtype.ToString(), handler);
            }
        }
    }
}
