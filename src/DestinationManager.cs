/*
 * Activates destination objects in array order. The first startindex are activated at Start, then
 * one more each time another script sets the static destbool flag, which the next Update consumes.
 */
using UnityEngine;

public class DestinationManager : MonoBehaviour {

    public GameObject[] dest;
    int destCounter;
    public static bool destbool;
    public int startindex;
    public void Awake()
    {
        destbool = false;
    }

	void Start()
    {
        for (int i =0; i < startindex; i++) 
        {
            destCounter++;
            dest[i].SetActive(true);
        }
    }
	
	void Update()
    {
		if(destbool)
        {
            destbool = false;
            activator();
        }
	}

    public void activator()
    {
        // The counter keeps growing past the last element, but this guard stops it from indexing
        // out of range.
        if(destCounter <= dest.Length - 1)
        {
            dest[destCounter].SetActive(true);
        }
        destCounter++;
    }
}
