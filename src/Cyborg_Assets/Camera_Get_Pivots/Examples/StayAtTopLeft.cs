/*
 * Each frame, pins this object to Camera.main.GetTopLeft at Distance.instance.distance.
 */
using UnityEngine;

namespace Assets.Cyborg_Assets.Camera_Get_Pivots.Examples {
	public class StayAtTopLeft : MonoBehaviour {
		void Update(){
			this.transform.position = Camera.main.GetTopLeft (Distance.instance.distance);
		}
	}
}
