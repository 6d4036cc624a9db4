/*
 * Writes the live scene as indented text through Host.Log. Print walks each active root
 * depth-first and writes one line per active object, with its position, rotation, rect size and a
 * summary of the components it recognizes. It then adds the camera position and the selected UI
 * object. Get and Display read list data by reflection, so any component exposing DataSource or
 * Nodes is listed without Show knowing its type.
 */
using System.Collections;
using System.Linq;
using System.Text;
using Destructible2D;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The screen as text: each active object with its position and what it shows.
    /// </summary>
    public static class Show
    {
        public static void Print(GameObject root)
        {
            // A null root prints every root object. Otherwise only the given object and its
            // subtree are printed.
            var roots = root != null ? new[] { root } : Host.Roots.ToArray();
            foreach (var go in roots) Print(go, 0);
            if (Camera.main != null) Host.Log("camera at " + Vec(Camera.main.transform.position));
            var selected = EventSystem.current.currentSelectedGameObject;
            if (selected != null) Host.Log("selected: " + selected.name);
        }

        /// <summary>
        /// Only x and y are shown, to two decimals, and z is dropped.
        /// </summary>
        static string Vec(Vector3 v) => "(" + v.x.ToString("0.00") + ", " + v.y.ToString("0.00") + ")";

        static string Col(Color c)
        {
            var names = new[] { ("red", Color.red), ("green", Color.green), ("blue", Color.blue), ("yellow", Color.yellow), ("black", Color.black), ("white", Color.white), ("magenta", Color.magenta), ("cyan", Color.cyan) };
            foreach (var (name, value) in names)
            {
                // Requires an exact match of r, g and b against one of the eight named colors,
                // otherwise the rgba form is used. Alpha is added only below 1, so (1, 0, 0, 0.5)
                // prints "red a=0.50".
                if (value.r == c.r && value.g == c.g && value.b == c.b) return c.a < 1 ? name + " a=" + c.a.ToString("0.00") : name;
            }
            return $"rgba({c.r:0.00}, {c.g:0.00}, {c.b:0.00}, {c.a:0.00})";
        }

        static object Get(object o, string member)
        {
            var t = o.GetType();
            // Looks for a public field first, then a property. The result is null when the member
            // is absent or its value is null.
            return t.GetField(member)?.GetValue(o) ?? t.GetProperty(member)?.GetValue(o);
        }

        // An item shows its Name, or its Item's, with the number of its child nodes.
        public static string Display(object o)
        {
            // When there is no Name but there is an Item, the Item is displayed recursively. When
            // there is neither, the object's own ToString is used. A node named "Docs" with three
            // child nodes shows "Docs (3)".
            var name = Get(o, "Name") ?? (Get(o, "Item") is object item ? Display(item) : null);
            var count = Get(o, "Nodes") is ICollection nodes && nodes.Count > 0 ? $" ({nodes.Count})" : "";
            return (name ?? o).ToString() + count;
        }

        static void Print(GameObject go, int depth)
        {
            // Inactive objects and objects whose name starts with "~" are skipped together with
            // their whole subtree, because the recursion stops here.
            if (!go.activeSelf || go.name.StartsWith("~")) return;
            var line = new StringBuilder(new string(' ', depth * 2) + go.name + " " + Vec(go.transform.position));
            var right = go.transform.right;
            // The rotation is read from the direction of the transform's right axis. A right axis
            // of (0, 1) gives 90, printed as " rot=90". Angles within 0.5° of zero are left out.
            var angle = Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg;
            if (Mathf.Abs(angle) > 0.5f) line.Append(" rot=" + angle.ToString("0"));
            // Size is shown only for a RectTransform whose sizeDelta is not zero.
            if (go.transform is RectTransform rect && rect.sizeDelta != Vector2.zero) line.Append($" size={rect.sizeDelta.x:0}x{rect.sizeDelta.y:0}");
            foreach (var c in go.GetComponents<Component>())
            {
                // Each component adds at most one of these summaries. The DataSource and Nodes
                // checks below run for every component, separately from this switch.
                switch (c)
                {
                    case Text t: line.Append($" text=\"{t.text}\" {Col(t.color)}"); break;
                    case TextMesh t: line.Append($" text=\"{t.text}\" {Col(t.color)}"); break;
                    case Image i: line.Append($" image={(i.sprite != null ? i.sprite.name : "none")} {Col(i.color)}{(i.enabled ? "" : " hidden")}"); break;
                    case Animator a when a.Parameters.Count > 0: line.Append(" anim[" + string.Join(", ", a.Parameters.Select(p => p.Key + "=" + p.Value)) + "]"); break;
                    // Counts the alpha bytes above zero against the total.
                    case D2dDestructible d: line.Append($" solid={d.AlphaData.Count(x => x > 0)}/{d.AlphaData.Length}"); break;
                    // Only an enabled line with points is shown, as one x, y pair per point.
                    case LineRenderer l when l.enabled && l.positionCount > 0: line.Append(" dots=" + string.Join(" ", Enumerable.Range(0, l.positionCount).Select(i => Vec(l.GetPosition(i))))); break;
                    case InputField f: line.Append($" input=\"{f.text}\"{(f.interactable ? "" : " disabled")}"); break;
                }
                if (Get(c, "DataSource") is IEnumerable source) line.Append(" items=[" + string.Join("; ", source.Cast<object>().Select(Display)) + "]");
                if (Get(c, "Nodes") is IEnumerable nodes) line.Append(" nodes=[" + string.Join("; ", nodes.Cast<object>().Select(Display)) + "]");
            }
            Host.Log(line.ToString());
            // Children are printed in transform order, each one level deeper, which indents it by
            // two more spaces.
            foreach (Transform child in go.transform) Print(child.gameObject, depth + 1);
        }
    }
}
