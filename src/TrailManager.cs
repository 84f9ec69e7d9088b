using UnityEngine;
public class TrailManager : MonoBehaviour{

		public GameObject swipeTrailPrefab;
		Transform swipeObjInScene;

		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			if(Input.GetMouseButtonDown (0)){
				// Each press spawns a new trail 10 units in front of the main camera along the
				// touch ray.
				Instantiate(swipeTrailPrefab, (Camera.main.ScreenPointToRay (Input.mousePosition)).GetPoint (10), Quaternion.identity);}
		}
		
		
	}
