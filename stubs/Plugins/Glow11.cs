// Stand-in for the Glow11 image effect on the AR camera: it draws no glow, it keeps the settings
// that ARUI drives and shows the inner strength in the screen listing.
using UnityEngine;

namespace Glow11
{
	public class Glow11 : MonoBehaviour
	{
		public Settings settings = new Settings ();

		internal override string Describe () => "glow innerStrength " + settings.innerStrength.ToString ("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}

	public class Settings
	{
		public float innerStrength;
	}
}
