using UnityEngine;

/// <summary>
/// Culls tagged objects by distance, checking only a few per frame to spread the cost.
/// </summary>
public class agOptimizer : MonoBehaviour {
    public float dist;
    public int steps;
    GameObject[] gos;
    int cursor = 0;
    float d;
    float dx;
    float dz;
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
            cursor++;
            if (cursor >= gos.Length)
            {
                cursor = 0;
            }
            dx = transform.position.x - gos[cursor].transform.position.x;
            dz = transform.position.z - gos[cursor].transform.position.z;
            // Squared horizontal distance, so dist must be the square of the wanted radius: 100
            // units needs 10000.
            d = dx * dx + dz * dz;
            if (d < dist)
            {
                if (!gos[cursor].activeSelf)
                {
                    gos[cursor].SetActive(true);
                }
            }
            else if (gos[cursor].activeSelf)
            {
                gos[cursor].SetActive(false);
            }
        }
    }
}
