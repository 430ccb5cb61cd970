/*
 * On a left click, casts a ray up to 100 units from Cam and parses a level number from hit objects
 * named with "Level", e.g. "Level12" gives 12.
 */
using UnityEngine;

public class Gotolevel : MonoBehaviour {

	public Camera Cam;
	
	 RaycastHit hit;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
			
			
			
			if (Physics.Raycast(ray, out hit, 100))
			{
				
				if(hit.transform.name.Contains("Level"))
				{
					int levelNumber = int.Parse(hit.transform.name.Substring(5));

					print("i value "+levelNumber); 
					
				}
			}
		}


	}
}
