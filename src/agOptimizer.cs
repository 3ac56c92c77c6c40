using UnityEngine;

/// <summary>
/// Culls tagged objects by distance, checking only a few per frame to spread the cost.
/// </summary>
public class agOptimizer : MonoBehaviour {
    public float dist;
    public int steps;
    GameObject[] gos;
    int x = 0;
    float d;
    float dx;
    float dy;
	// Use this for initialization
	void Start () {
        // The list is fixed at start; tagged objects spawned later are never culled.
        gos = GameObject.FindGameObjectsWithTag("Optimizer");
        Debug.Log("Optimizers: " + gos.Length);
	}
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < steps && gos.Length > 0; i++)
        {
            // The cursor wraps around, so each object is checked once every gos.Length / steps
            // frames.
            x++;
            if (x >= gos.Length)
            {
                x = 0;
            }
            dx = transform.position.x - gos[x].transform.position.x;
            dy = transform.position.z - gos[x].transform.position.z;
            // Squared horizontal distance, so dist must be the square of the wanted radius: 100
            // units needs 10000.
            d = dx * dx + dy * dy;
            if (d < dist)
            {
                if (!gos[x].activeSelf)
                {
                    gos[x].SetActive(true);
                }
            }
            else if (gos[x].activeSelf)
            {
                gos[x].SetActive(false); ;
            }
        }
    }
}
