// Part of the Microsoft.Reporting.NETCore stand-in (the real package is not served here): PDFsharp's
// fallback font resolver for machines where its platform resolver finds no font for the report's
// family. It serves a TrueType file from the machine's font folders: one named after the family if
// there is one, else a common sans-serif face, else the first one found; bold/italic are simulated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace Microsoft.Reporting.NETCore
{
    internal sealed class ReportFontResolver : IFontResolver
    {
        private static readonly string[] Preferred = { "arial", "dejavusans", "liberationsans-regular", "notosans-regular", "freesans" };

        private static readonly Lazy<List<string>> Files = new Lazy<List<string>>(() =>
        {
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            string[] dirs = { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts",
                              Path.Combine(home, ".fonts"), Path.Combine(home, ".local/share/fonts"), "/Library/Fonts", "/System/Library/Fonts" };
            return dirs.Where(d => d.Length > 0 && Directory.Exists(d))
                       .SelectMany(d => Directory.EnumerateFiles(d, "*.ttf", SearchOption.AllDirectories))
                       .OrderBy(f => f, StringComparer.Ordinal)
                       .ToList();
        });

        public FontResolverInfo? ResolveTypeface(string familyName, bool bold, bool italic)
        {
            string wanted = familyName.Replace(" ", "").ToLowerInvariant();
            string? file = Find(wanted) ?? Preferred.Select(Find).FirstOrDefault(f => f != null) ?? Files.Value.FirstOrDefault();
            return file == null ? null : new FontResolverInfo(file, bold, italic);
        }

        public byte[]? GetFont(string faceName) => File.Exists(faceName) ? File.ReadAllBytes(faceName) : null;

        private static string? Find(string name) =>
            Files.Value.FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).ToLowerInvariant() == name);
    }
}
