// Replacement of UIWidgets' colour picker (not its maker's code): holds the picked colour.
using UnityEngine;

namespace UIWidgets
{
    public class ColorPicker : MonoBehaviour
    {
        public Color Color = Color.white;
    }
}
