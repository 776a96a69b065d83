/*
 * Maps stored nationality numbers to country codes and names, and decodes the flag images from a
 * zip embedded in this assembly. The positions in Table are the numbers callers persist. All
 * exposes each position with its code and name, and Normalize clamps a stored number back into
 * range. FlagFor fills a code-keyed image cache on its first call by unpacking the png entries of
 * the zip. Later calls are served from that cache under the same lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ValmeNia.Plugin
{
    /// <summary>
    /// Driver nationalities, plus their flag images, embedded in the plugin as one zip
    /// of pngs (flags.djson.ressources).
    /// </summary>
    internal static class DriverCountries
    {
        /// <summary>
        /// Guards the one-time creation of the flags cache, so concurrent first callers cannot both
        /// run LoadFlags or see a half-filled dictionary.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// Fallback used by Normalize. It is a position in Table, so the entry it points at changes
        /// if the table order changes.
        /// </summary>
        public const int France = 87;
        /// <summary>
        /// Compared against the end of each manifest resource name, not the whole name.
        /// </summary>
        private const string FlagsResource = "flags.djson.ressources";

        /// <summary>
        /// Null until the first FlagFor call. After that it holds the decoded images keyed by file
        /// name, ignoring case.
        /// </summary>
        private static Dictionary<string, ImageSource> flags;

        /// <summary>
        /// Out-of-range values fall back to France.
        /// </summary>
        public static int Normalize(int index) => (index >= 0 && index < Table.Length) ? index : France;

        /// <summary>The flag image for an ISO code, decoded on first use.</summary>
        public static ImageSource FlagFor(string code)
        {
            // The lock is taken on every call, not only the first, because the null check and
            // assignment below must not interleave between threads.
            lock (Sync)
            {
                // LoadFlags never returns null, so its first result is cached for good. If the
                // resource is missing or unreadable, an empty or partial dictionary is kept and
                // loading is not retried.
                flags = flags ?? LoadFlags();
                // A null code, or a code with no matching png, yields null. Because the dictionary
                // ignores case, "FR" and "fr" find the same image.
                return code != null && flags.TryGetValue(code, out var flag) ? flag : null;
            }
        }

        /// <summary>
        /// Builds the cache by decoding each png entry of the embedded zip into a frozen
        /// BitmapImage. Any exception ends the work silently and returns the images decoded up to
        /// that point.
        /// </summary>
        private static Dictionary<string, ImageSource> LoadFlags()
        {
            var result = new Dictionary<string, ImageSource>(StringComparer.OrdinalIgnoreCase);
            try
            {
                // The entry assembly is the host's, so the resource is looked up in this one.
                var assembly = typeof(DriverCountries).Assembly;
                // Matching by suffix accepts any prefix on the manifest resource name. If several
                // names end this way, the first one listed wins.
                var resource = assembly.GetManifestResourceNames()
                    .FirstOrDefault(n => n.EndsWith(FlagsResource, StringComparison.OrdinalIgnoreCase));
                if (resource == null) return result;

                using (var source = assembly.GetManifestResourceStream(resource))
                using (var zip = new ZipArchive(source, ZipArchiveMode.Read))
                {
                    foreach (var entry in zip.Entries)
                    {
                        // Directory entries have an empty Name, so they fail this test along with
                        // any non-png file. Name is only the last path segment, so a png inside a
                        // subfolder is keyed by its file name alone.
                        if (!entry.Name.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) continue;
                        // The stream opened from a zip entry cannot seek, so its bytes are copied
                        // into a seekable memory buffer and rewound before decoding.
                        using (var bytes = new MemoryStream())
                        {
                            using (var stream = entry.Open()) stream.CopyTo(bytes);
                            bytes.Position = 0;

                            var image = new BitmapImage();
                            image.BeginInit();
                            // OnLoad makes EndInit read the whole buffer at once. That lets the
                            // MemoryStream be disposed at the end of this block without breaking
                            // the image.
                            image.CacheOption = BitmapCacheOption.OnLoad;
                            image.StreamSource = bytes;
                            image.EndInit();
                            // A frozen image is read-only and usable from threads other than the
                            // one that decoded it. This matters because the cache is shared with
                            // whichever thread calls FlagFor.
                            image.Freeze();

                            // The key is the file name without its extension, so "gb-eng.png"
                            // becomes "gb-eng". A later entry with the same name, from any folder
                            // or differing only in case, replaces the earlier image.
                            result[Path.GetFileNameWithoutExtension(entry.Name)] = image;
                        }
                    }
                }
            }
            catch (Exception) { }
            // Reached on success, on a missing resource and after a swallowed exception alike.
            return result;
        }

        // The position in this list is the stored value; changing the order renumbers
        // every saved selection.
        private static readonly (string code, string name)[] Table = new[] {
            ("af", "Afghanistan"), ("ax", "Aland Islands"), ("al", "Albania"), ("dz", "Algeria"),
            ("as", "American Samoa"), ("ad", "Andorra"), ("ao", "Angola"), ("ai", "Anguilla"),
            ("aq", "Antarctica"), ("ag", "Antigua and Barbuda"), ("ar", "Argentina"), ("am", "Armenia"),
            ("aw", "Aruba"), ("sh-ac", "Ascension Island"), ("asean", "Association of Southeast Asian Nations"),
            ("au", "Australia"), ("at", "Austria"), ("az", "Azerbaijan"),
            ("bs", "Bahamas"), ("bh", "Bahrain"), ("bd", "Bangladesh"), ("bb", "Barbados"),
            ("es-pv", "Basque Country"), ("by", "Belarus"), ("be", "Belgium"), ("bz", "Belize"),
            ("bj", "Benin"), ("bm", "Bermuda"), ("bt", "Bhutan"), ("bo", "Bolivia"),
            ("bq", "Bonaire, Sint Eustatius and Saba"), ("ba", "Bosnia and Herzegovina"), ("bw", "Botswana"),
            ("bv", "Bouvet Island"), ("br", "Brazil"), ("io", "British Indian Ocean Territory"),
            ("bn", "Brunei Darussalam"), ("bg", "Bulgaria"), ("bf", "Burkina Faso"), ("bi", "Burundi"),
            ("cv", "Cabo Verde"), ("kh", "Cambodia"), ("cm", "Cameroon"), ("ca", "Canada"),
            ("ic", "Canary Islands"), ("es-ct", "Catalonia"), ("ky", "Cayman Islands"),
            ("cf", "Central African Republic"), ("cefta", "Central European Free Trade Agreement"),
            ("td", "Chad"), ("cl", "Chile"), ("cn", "China"), ("cx", "Christmas Island"),
            ("cp", "Clipperton Island"), ("cc", "Cocos (Keeling) Islands"), ("co", "Colombia"),
            ("km", "Comoros"), ("ck", "Cook Islands"), ("cr", "Costa Rica"), ("hr", "Croatia"),
            ("cu", "Cuba"), ("cw", "Curaçao"), ("cy", "Cyprus"), ("cz", "Czech Republic"),
            ("ci", "Côte d'Ivoire"), ("cd", "Democratic Republic of the Congo"), ("dk", "Denmark"),
            ("dg", "Diego Garcia"), ("dj", "Djibouti"), ("dm", "Dominica"), ("do", "Dominican Republic"),
            ("eac", "East African Community"), ("ec", "Ecuador"), ("eg", "Egypt"), ("sv", "El Salvador"),
            ("gb-eng", "England"), ("gq", "Equatorial Guinea"), ("er", "Eritrea"), ("ee", "Estonia"),
            ("sz", "Eswatini"), ("et", "Ethiopia"), ("eu", "Europe"), ("fk", "Falkland Islands"),
            ("fo", "Faroe Islands"), ("fm", "Federated States of Micronesia"), ("fj", "Fiji"),
            ("fi", "Finland"), ("fr", "France"), ("gf", "French Guiana"),
            ("pf", "French Polynesia"), ("tf", "French Southern Territories"), ("ga", "Gabon"),
            ("es-ga", "Galicia"), ("gm", "Gambia"), ("ge", "Georgia"), ("de", "Germany"),
            ("gh", "Ghana"), ("gi", "Gibraltar"), ("gr", "Greece"), ("gl", "Greenland"),
            ("gd", "Grenada"), ("gp", "Guadeloupe"), ("gu", "Guam"), ("gt", "Guatemala"),
            ("gg", "Guernsey"), ("gn", "Guinea"), ("gw", "Guinea-Bissau"), ("gy", "Guyana"),
            ("ht", "Haiti"), ("hm", "Heard Island and McDonald Islands"), ("va", "Holy See"),
            ("hn", "Honduras"), ("hk", "Hong Kong"), ("hu", "Hungary"),
            ("is", "Iceland"), ("in", "India"), ("id", "Indonesia"), ("ir", "Iran"), ("iq", "Iraq"),
            ("ie", "Ireland"), ("im", "Isle of Man"), ("il", "Israel"), ("it", "Italy"),
            ("jm", "Jamaica"), ("jp", "Japan"), ("je", "Jersey"), ("jo", "Jordan"), ("kz", "Kazakhstan"),
            ("ke", "Kenya"), ("ki", "Kiribati"), ("xk", "Kosovo"), ("kw", "Kuwait"), ("kg", "Kyrgyzstan"),
            ("la", "Laos"), ("lv", "Latvia"), ("arab", "League of Arab States"), ("lb", "Lebanon"),
            ("ls", "Lesotho"), ("lr", "Liberia"), ("ly", "Libya"), ("li", "Liechtenstein"),
            ("lt", "Lithuania"), ("lu", "Luxembourg"), ("mo", "Macau"), ("mg", "Madagascar"),
            ("mw", "Malawi"), ("my", "Malaysia"), ("mv", "Maldives"), ("ml", "Mali"), ("mt", "Malta"),
            ("mh", "Marshall Islands"), ("mq", "Martinique"), ("mr", "Mauritania"), ("mu", "Mauritius"),
            ("yt", "Mayotte"), ("mx", "Mexico"), ("md", "Moldova"), ("mc", "Monaco"), ("mn", "Mongolia"),
            ("me", "Montenegro"), ("ms", "Montserrat"), ("ma", "Morocco"), ("mz", "Mozambique"),
            ("mm", "Myanmar"), ("na", "Namibia"), ("nr", "Nauru"), ("np", "Nepal"), ("nl", "Netherlands"),
            ("nc", "New Caledonia"), ("nz", "New Zealand"), ("ni", "Nicaragua"), ("ne", "Niger"),
            ("ng", "Nigeria"), ("nu", "Niue"), ("nf", "Norfolk Island"), ("kp", "North Korea"),
            ("mk", "North Macedonia"), ("gb-nir", "Northern Ireland"), ("mp", "Northern Mariana Islands"), ("no", "Norway"),
            ("om", "Oman"), ("pc", "Pacific Community"), ("pk", "Pakistan"), ("pw", "Palau"),
            ("pa", "Panama"), ("pg", "Papua New Guinea"), ("py", "Paraguay"), ("pe", "Peru"),
            ("ph", "Philippines"), ("pn", "Pitcairn"), ("pl", "Poland"), ("pt", "Portugal"),
            ("pr", "Puerto Rico"), ("qa", "Qatar"), ("cg", "Republic of the Congo"), ("ro", "Romania"),
            ("ru", "Russia"), ("rw", "Rwanda"), ("re", "Réunion"), ("bl", "Saint Barthélemy"),
            ("sh-hl", "Saint Helena"), ("sh", "Saint Helena, Ascension and Tristan da Cunha"), ("kn", "Saint Kitts and Nevis"),
            ("lc", "Saint Lucia"), ("mf", "Saint Martin"), ("pm", "Saint Pierre and Miquelon"),
            ("vc", "Saint Vincent and the Grenadines"), ("ws", "Samoa"), ("sm", "San Marino"),
            ("st", "Sao Tome and Principe"), ("sa", "Saudi Arabia"),
            ("gb-sct", "Scotland"), ("sn", "Senegal"), ("rs", "Serbia"), ("sc", "Seychelles"), ("sl", "Sierra Leone"),
            ("sg", "Singapore"), ("sx", "Sint Maarten"), ("sk", "Slovakia"), ("si", "Slovenia"),
            ("sb", "Solomon Islands"), ("so", "Somalia"), ("za", "South Africa"),
            ("gs", "South Georgia and the South Sandwich Islands"), ("kr", "South Korea"), ("ss", "South Sudan"),
            ("es", "Spain"), ("lk", "Sri Lanka"), ("ps", "State of Palestine"), ("sd", "Sudan"),
            ("sr", "Suriname"), ("sj", "Svalbard and Jan Mayen"), ("se", "Sweden"), ("ch", "Switzerland"),
            ("sy", "Syria"), ("tw", "Taiwan"), ("tj", "Tajikistan"), ("tz", "Tanzania"),
            ("th", "Thailand"), ("tl", "Timor-Leste"), ("tg", "Togo"), ("tk", "Tokelau"),
            ("to", "Tonga"), ("tt", "Trinidad and Tobago"), ("sh-ta", "Tristan da Cunha"),
            ("tn", "Tunisia"), ("tm", "Turkmenistan"), ("tc", "Turks and Caicos Islands"),
            ("tv", "Tuvalu"), ("tr", "Türkiye"), ("ug", "Uganda"), ("ua", "Ukraine"),
            ("ae", "United Arab Emirates"), ("gb", "United Kingdom"), ("un", "United Nations"),
            ("um", "United States Minor Outlying Islands"), ("us", "United States of America"), ("xx", "Unknown"), ("uy", "Uruguay"), ("uz", "Uzbekistan"),
            ("vu", "Vanuatu"), ("ve", "Venezuela"), ("vn", "Vietnam"),
            ("vg", "Virgin Islands (British)"), ("vi", "Virgin Islands (U.S.)"), ("gb-wls", "Wales"),
            ("wf", "Wallis and Futuna"), ("eh", "Western Sahara"), ("ye", "Yemen"), ("zm", "Zambia"),
            ("zw", "Zimbabwe"),
        };

        /// <summary>
        /// Each entry's array position becomes its DriverCountry number, so All[i] lines up with
        /// the values Normalize accepts. Static initializers run in source order, so this property
        /// must stay below Table. If it were moved above, Table would still be null when Select
        /// runs.
        /// </summary>
        public static IReadOnlyList<DriverCountry> All { get; } =
            Table.Select((c, i) => new DriverCountry(i, c.code, c.name)).ToArray();
    }
}
