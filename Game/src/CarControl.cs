/*
 * Spawns cars at this object's position. Update checks canInstantiate each frame, and CreateNewCar
 * clones a random entry of carList, orients it, scales it and passes on the inverse flag. It then
 * clears canInstantiate, and the Wait coroutine sets it again after a random 2 to 3 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarControl : MonoBehaviour {

    public List<GameObject> carList;

    private List<GameObject> instantiateCars = new List<GameObject>();

    public bool inverse = false;
    private bool canInstantiate = true;
	void Start () {
	    
	}
	
	void Update () {
        if(canInstantiate)
            CreateNewCar();
	}

    void CreateNewCar()
    {
        // Integer Random.Range excludes its upper bound, so index runs from 0 to Count-1; an empty
        // carList makes carList[index] throw.
        int index = Random.Range(0, carList.Count);
        GameObject _go = Instantiate(carList[index], transform.position, Quaternion.identity) as GameObject;
        if (inverse)
        {
            // Inverse cars are turned 180 degrees about Y so they face the opposite way; both
            // branches share the -90 on X.
            _go.transform.eulerAngles = new Vector3(-90, 180, 0);
        }
        else
        {
            _go.transform.eulerAngles = new Vector3(-90, 0, 0);
        }
        _go.transform.localScale = new Vector3(6.5f, 6.5f, 6.5f);
        CarMovement _goSettings = _go.GetComponent<CarMovement>();
        // The spawned car receives the same inverse flag; the prefab must carry a CarMovement
        // component, or this line throws.
        _goSettings.inverse = inverse;
        canInstantiate = false;
        StartCoroutine("Wait");
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(Random.Range(2f, 3f));
        canInstantiate = true;
    }
}
