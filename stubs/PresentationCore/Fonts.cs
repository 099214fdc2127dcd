// Stand-in for WPF's System.Windows.Media.Fonts and FontFamily (PresentationCore is not on Mono):
// lists the font families of the font files in a folder, reading each family name from the
// file's OpenType 'name' table.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows.Media
{
    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }

        /// <summary>The folder's file URI and the family name: "file:///C:/Windows/Fonts/#Arial".</summary>
        public string Source { get; }
    }

    public static class Fonts
    {
        public static ICollection<FontFamily> GetFontFamilies(string location)
        {
            var result = new List<FontFamily>();
            string folder = location.Replace('\\', '/');
            if (!Directory.Exists(location))
                return result;
            string uri = "file:///" + folder.TrimStart('/');
            foreach (var file in Directory.GetFiles(location).Where(f => new[] { ".ttf", ".otf" }.Contains(Path.GetExtension(f).ToLowerInvariant())))
            {
                string name = FamilyName(File.ReadAllBytes(file));
                if (name != null && result.All(r => !r.Source.EndsWith("#" + name)))
                    result.Add(new FontFamily(uri + "#" + name));
            }
            return result;
        }

        static int U16(byte[] b, int at) => (b[at] << 8) | b[at + 1];
        static int U32(byte[] b, int at) => (U16(b, at) << 16) | U16(b, at + 2);

        /// <summary>Name ID 1 of the 'name' table, Windows (UTF-16BE) before Macintosh (Roman) entries.</summary>
        static string FamilyName(byte[] font)
        {
            try
            {
                int tables = U16(font, 4);
                for (int i = 0; i < tables; i++)
                {
                    int rec = 12 + 16 * i;
                    if (Encoding.ASCII.GetString(font, rec, 4) != "name")
                        continue;
                    int table = U32(font, rec + 8);
                    int count = U16(font, table + 2), strings = table + U16(font, table + 4);
                    string mac = null;
                    for (int n = 0; n < count; n++)
                    {
                        int r = table + 6 + 12 * n;
                        if (U16(font, r + 6) != 1)
                            continue;
                        int platform = U16(font, r), length = U16(font, r + 8), offset = strings + U16(font, r + 10);
                        if (platform == 3)
                            return Encoding.BigEndianUnicode.GetString(font, offset, length);
                        if (platform == 1 && mac == null)
                            mac = Encoding.ASCII.GetString(font, offset, length);
                    }
                    return mac;
                }
            }
            catch (IndexOutOfRangeException) { }
            catch (ArgumentException) { }
            return null;
        }
    }
}
