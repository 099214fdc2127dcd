// Stand-in for WPF's System.Windows.Media.Fonts and FontFamily (PresentationCore is not part of
// Mono): the font families of the TrueType/OpenType files in a folder, each named by the family
// name in the font's own 'name' table, with WPF's "file:///folder/#Family" source.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace System.Windows.Media
{
    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; }
    }

    public static class Fonts
    {
        public static ICollection<FontFamily> GetFontFamilies(string location)
        {
            var families = new List<FontFamily>();
            if (!Directory.Exists(location)) return families;
            string baseUri = new Uri(Path.GetFullPath(location).TrimEnd('/', '\\') + "/").AbsoluteUri;
            foreach (string file in Directory.GetFiles(location).Where(f => new[] { ".ttf", ".otf" }.Contains(Path.GetExtension(f).ToLowerInvariant())))
            {
                string name = ReadFamilyName(File.ReadAllBytes(file));
                if (name != null && !families.Any(f => f.Source == baseUri + "#" + name)) families.Add(new FontFamily(baseUri + "#" + name));
            }
            return families;
        }

        // The 'name' table's record with name ID 1 (font family), Windows Unicode or Macintosh Roman.
        static string ReadFamilyName(byte[] font)
        {
            try
            {
                int tables = U16(font, 4);
                for (int t = 0; t < tables; t++)
                {
                    int rec = 12 + t * 16;
                    if (Encoding.ASCII.GetString(font, rec, 4) != "name") continue;
                    int table = (int)U32(font, rec + 8), count = U16(font, table + 2), strings = table + U16(font, table + 4);
                    for (int i = 0; i < count; i++)
                    {
                        int r = table + 6 + i * 12, platform = U16(font, r), nameId = U16(font, r + 6), length = U16(font, r + 8), offset = U16(font, r + 10);
                        if (nameId != 1) continue;
                        if (platform == 3 || platform == 0) return Encoding.BigEndianUnicode.GetString(font, strings + offset, length);
                        if (platform == 1) return Encoding.ASCII.GetString(font, strings + offset, length);
                    }
                }
            }
            catch (ArgumentException) { }
            catch (IndexOutOfRangeException) { }
            return null;
        }

        static int U16(byte[] b, int i) => (b[i] << 8) | b[i + 1];
        static uint U32(byte[] b, int i) => (uint)((b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]);
    }
}
