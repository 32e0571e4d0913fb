using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Cyborg_Assets.Camera_Extend_In_Direction.Examples.scripts {
	public class TestSmoothZoom: MonoBehaviour {
		public global::com.cyborgAssets.camera.SmoothZoom smoothZoom;
		public InputField inputField;

		public void ZoomTo() {
			string inputTarget = inputField.text;
			// float.Parse throws on empty or non-numeric text. It reads a dot decimal, whatever the
			// current culture.
			float target= float.Parse (inputTarget, NumberStyles.Float, CultureInfo.InvariantCulture);
			smoothZoom.ZoomTo(target);
		}

		public void ZoomMethods() {
			smoothZoom.ZoomTo(10f);
			smoothZoom.StopZooming();
		}
	}
}
