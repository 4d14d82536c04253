// Stand-in for Android's resource system: the app's Resource constants are read from its
// designer classes, and the values from its Resources/ folder (values/*.xml, layout/, navigation/).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>Names and values of the app's resources (what aapt and the packaged res/ give on a device).</summary>
    public static class ResourceTable
    {
        public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        private static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> colors = new Dictionary<string, string>();
        private static readonly Dictionary<string, List<string>> arrays = new Dictionary<string, List<string>>();

        public static string Folder { get; private set; }

        /// <summary>Reads the constants of the app's Resource class and the values files next to the app.</summary>
        public static void Load(Assembly app)
        {
            if (Folder != null) return;
            Folder = Path.Combine(Path.GetDirectoryName(app.Location) ?? AppContext.BaseDirectory, "Resources");
            var resource = app.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null && t.GetNestedTypes().Length > 0);
            foreach (var kind in resource.GetNestedTypes())
            {
                var byName = ids[kind.Name] = new Dictionary<string, int>();
                var byId = names[kind.Name] = new Dictionary<int, string>();
                foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var value = (int)field.GetValue(null);
                    byName[field.Name] = value;
                    byId.TryAdd(value, field.Name);
                }
            }
            // The framework's ids (android.R.id) by their names too, so a device can name a view of a
            // dialog the framework builds ("Button1").
            foreach (var field in typeof(global::Android.Resource.Id).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                ids["Id"].TryAdd(field.Name, (int)field.GetValue(null));
                names["Id"].TryAdd((int)field.GetValue(null), field.Name);
            }
            foreach (var file in Directory.GetFiles(Path.Combine(Folder, "values"), "*.xml"))
                foreach (var element in XDocument.Load(file).Root.Elements())
                {
                    var name = (string)element.Attribute("name");
                    switch (element.Name.LocalName)
                    {
                        case "string": strings[name] = Unescape(element.Value); break;
                        case "color": colors[name] = element.Value.Trim(); break;
                        case "string-array":
                        case "array": arrays[name] = element.Elements("item").Select(i => i.Value).ToList(); break;
                    }
                }
        }

        public static int IdOf(string kind, string name) =>
            ids.TryGetValue(kind, out var map) && map.TryGetValue(name, out var id) ? id : 0;

        public static string NameOf(string kind, int id) =>
            names.TryGetValue(kind, out var map) && map.TryGetValue(id, out var name) ? name : null;

        /// <summary>Resolves "@+id/x", "@id/x", "@layout/x", ... to the constant, a plain number (an id the
        /// code writes as a number) to itself; 0 if none.</summary>
        public static int Reference(string value)
        {
            if (int.TryParse(value, out var number)) return number;
            if (value == null || !value.StartsWith("@")) return 0;
            var parts = value.TrimStart('@', '+').Split('/');
            if (parts.Length != 2) return 0;
            var kind = parts[0] switch
            {
                "id" => "Id", "layout" => "Layout", "string" => "String", "color" => "Color", "drawable" => "Drawable",
                "anim" => "Animation", "navigation" => "Navigation", "menu" => "Menu", "style" => "Style", "array" => "Array",
                "mipmap" => "Mipmap", _ => parts[0]
            };
            return IdOf(kind, parts[1]);
        }

        public static string Text(string value)
        {
            if (value != null && value.StartsWith("@string/")) return String(IdOf("String", value.Substring(8)));
            return value;
        }

        public static string String(int id)
        {
            // A colour read as text gives its value, as Android's getString does ("#ff0a4c95").
            if (NameOf("String", id) == null && NameOf("Color", id) != null) return "#" + ((uint)Color(id)).ToString("x");
            var name = NameOf("String", id);
            if (name == null || !strings.TryGetValue(name, out var text))
                throw new Resources.NotFoundException("String resource ID #0x" + id.ToString("x"));
            while (text.StartsWith("@string/")) text = strings[text.Substring(8)];
            return text;
        }

        public static int Color(int id)
        {
            // An unknown colour id does not throw here as it does on Android.
            var name = NameOf("Color", id);
            // Colour ids the code writes as numbers have no name here; they read as black.
            if (name == null || !colors.TryGetValue(name, out var value)) return unchecked((int)0xFF000000);
            while (value.StartsWith("@color/")) value = colors[value.Substring(7)];
            return ParseColor(value);
        }

        public static int ParseColor(string value)
        {
            var hex = value.TrimStart('#');
            // Only six- and eight-digit forms are handled: "#fff" parses as 0x00000FFF, with alpha
            // 0, where Android reads #RGB and #ARGB as shorthand forms.
            if (hex.Length == 6) hex = "FF" + hex;
            return unchecked((int)uint.Parse(hex, NumberStyles.HexNumber));
        }

        public static string[] Array(int id)
        {
            var name = NameOf("Array", id);
            if (name == null || !arrays.TryGetValue(name, out var items))
                throw new Resources.NotFoundException("Array resource ID #0x" + id.ToString("x"));
            return items.Select(Text).ToArray();
        }

        public static string LayoutFile(int id)
        {
            var name = NameOf("Layout", id) ?? throw new Resources.NotFoundException("Layout resource ID #0x" + id.ToString("x"));
            var path = Path.Combine(Folder, "layout", name + ".xml");
            if (!File.Exists(path)) throw new Resources.NotFoundException("Layout resource " + name);
            return path;
        }

        public static string NavigationFile(int id) => Path.Combine(Folder, "navigation", NameOf("Navigation", id) + ".xml");

        public static string MenuFile(int id) => Path.Combine(Folder, "menu", NameOf("Menu", id) + ".xml");

        /// <summary>Java format ("%1$s", "%d", "%.2f") applied to the arguments.</summary>
        public static string Format(string format, object[] args)
        {
            int next = 0;
            // Only s, d and f conversions and %% are replaced, and flags and width are dropped:
            // "%05d" with 7 gives "7" here but "00007" in Android's getString; other conversions
            // such as %x stay as written.
            return Regex.Replace(format, @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.(\d+))?([sdf%])", m =>
            {
                if (m.Groups[3].Value == "%") return "%";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var arg = index < args.Length ? args[index] : null;
                if (m.Groups[3].Value == "f" && arg is IFormattable f)
                    return f.ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6"), CultureInfo.InvariantCulture);
                return arg?.ToString() ?? "null";
            });
        }

        private static string Unescape(string text) =>
            text.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Trim('"');
    }

    public class Resources
    {
        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        public class Theme { }

        public string GetString(int id) => ResourceTable.String(id);

        public string GetString(int id, params object[] formatArgs) => ResourceTable.Format(ResourceTable.String(id), formatArgs);

        public string[] GetStringArray(int id) => ResourceTable.Array(id);

        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(ResourceTable.Color(id));

        public int GetColor(int id, Theme theme) => ResourceTable.Color(id);

        public Drawable GetDrawable(int id) => new Drawable(id);

        public Drawable GetDrawable(int id, Theme theme) => new Drawable(id);

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
    }

    /// <summary>Attribute values of one view, read through a styleable's attribute list.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly string[] values;

        public TypedArray(string[] values) => this.values = values;

        public int GetResourceId(int index, int defValue)
        {
            var id = ResourceTable.Reference(values[index]);
            return id != 0 ? id : defValue;
        }

        public string GetString(int index) => ResourceTable.Text(values[index]);

        public bool GetBoolean(int index, bool defValue) => values[index] == null ? defValue : values[index] == "true";

        public int GetInt(int index, int defValue) => int.TryParse(values[index], out var v) ? v : defValue;

        public void Recycle() { }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public int DefaultColor { get; }

        public ColorStateList(int color) => DefaultColor = color;

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(color.ToArgb());
    }
}

namespace Android.Util
{
    public interface IAttributeSet
    {
        string GetAttributeValue(string name);
    }

    /// <summary>The attributes of one layout element, by local name.</summary>
    public class XmlAttributes : IAttributeSet
    {
        private readonly Dictionary<string, string> values;

        public XmlAttributes(XElement element) =>
            values = element.Attributes().GroupBy(a => a.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value);

        public string GetAttributeValue(string name) => values.TryGetValue(name, out var v) ? v : null;
    }

    public class DisplayMetrics
    {
        /// <summary>
        /// Fixed at density 1 and 1080 by 1920 pixels; on a device these come from the screen.
        /// </summary>
        public float Density => 1f;
        public int WidthPixels => 1080;
        public int HeightPixels => 1920;
    }

    public static class Log
    {
        public static int Error(string tag, string message) => Write("E", tag, message);
        public static int Debug(string tag, string message) => Write("D", tag, message);
        public static int Warn(string tag, string message) => Write("W", tag, message);
        public static int Info(string tag, string message) => Write("I", tag, message);

        private static int Write(string level, string tag, string message)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + message);
            // Android's Log methods return the number of bytes written, not 0.
            return 0;
        }
    }
}
