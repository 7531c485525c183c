/*
 * Each frame, in the editor as well, sets this object's local x to its parent's City_Part_Boundry
 * width; the parent is cached once in Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpawnerPointPosition : MonoBehaviour
{
    Transform myParent;

	private void Start()
    {
        myParent = transform.parent;
    }

    // Update is called once per frame
    void Update ()
    {
        transform.localPosition = new Vector3(myParent.GetComponent<City_Part_Boundry>().width, 0, 0);
	}
}
