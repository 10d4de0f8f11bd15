/*
 * Clones the plane every 0.2 seconds, shifts each vertex of the clone's mesh by the offset and
 * pushes it onto a sphere of radius Rad around the origin.
 */
using UnityEngine;
using System.Collections;

public class Plane2Sphere : MonoBehaviour {
	public GameObject plane;
	public float Rad; 	
	public float offsetX;
	public float offsetY;
	public float offsetZ;
    /// <summary>
    /// Static, so it is shared by every instance and only the first Plane2Sphere to start runs the
    /// loop.
    /// </summary>
    private static bool canCreate = true;

	void Start () {
        if (canCreate)
        {
            StartCoroutine(MapToPlanet(plane));
            canCreate = false;
        }
	}
	
	void FixedUpdate () {
	}

	IEnumerator MapToPlanet(GameObject plane) {

		while (true) {
			GameObject copy = Instantiate(plane,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			Mesh msh = copy.GetComponent<MeshFilter>().mesh; 
			Vector3[] vertices = msh.vertices;

			for (int q = 0; q < vertices.Length; q++)  { 
				Vector3 offset = new Vector3(offsetX, offsetY, offsetZ);
				// For example, vertex (0,2,0) with zero offset and Rad 3 gives (0,3,0).
				vertices[q] = (offset + vertices[q]).normalized * Rad; 
			} 
			
			msh.vertices = vertices; 		
			msh.RecalculateNormals(); 
			msh.RecalculateBounds();

			// Each copy lives 0.2 seconds, then it and its own mesh are destroyed and a fresh copy is
			// bent, forever.
			yield return new WaitForSeconds(0.2f);
			DestroyObject(copy);
			DestroyObject(msh);
		}
	}
}
