/*
 * Each frame, moves this object to Camera.main.GetLeftPosition at the shared Distance.instance
 * distance.
 */
using UnityEngine;

using Assets.Cyborg_Assets.Camera_Get_Pivots.Examples;


namespace Assets.Cyborg_Assets.Camera_Edges.Examples.scripts {
	public class StayAtLeftCenter : MonoBehaviour {
		void Update(){
			this.transform.position = Camera.main.GetLeftPosition (Distance.instance.distance);
		}
	}
}
