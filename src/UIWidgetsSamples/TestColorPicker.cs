/*
 * Provides sample actions that push fixed colors into a ColorPicker and copy the picker's current
 * color onto an Image.
 */
namespace UIWidgetsSamples {
	using UnityEngine;
	using UnityEngine.UI;
	using UIWidgets;

	public class TestColorPicker : MonoBehaviour {
		[SerializeField]
		public ColorPicker ColorPicker;

		[SerializeField]
		public Image Image;

		public void UpdateColor()
		{
			// If either reference is missing, UpdateColor returns without changing anything.
			if (Image == null)
			{
				return;
			}

			if (ColorPicker == null)
			{
				return;
			}

			Image.color = ColorPicker.Color;
		}

		public void SetColor()
		{
			ColorPicker.Color = Color.cyan;
		}

		public void SetColor2()
		{
			// Each channel is a 0–255 value divided by 255 to fit Unity's 0–1 float range.
			ColorPicker.Color = new Color(106f / 255f, 213f / 255f, 35f / 255f);
		}

		public void SetColor3()
		{
			ColorPicker.Color = new Color(241f / 255f, 220f / 255f, 192f / 255f);
		}

		public void SetColorAlpha()
		{
			// An alpha of 128/255 is about 0.5, so this color is roughly half transparent.
			ColorPicker.Color = new Color(241f / 255f, 220f / 255f, 192f / 255f, 128f / 255f);
		}
	}
}
