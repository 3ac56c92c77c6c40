/*
 * Drives a horse that either wanders wild or follows the player as an ally. While wild, rare
 * random rolls switch it between walking and idling and set its turning, and it curves back once
 * it strays 10 units from its spawn point. As an ally it hides the plane object and follows the
 * player to within 8 units. When a trigger has found an aggressive living animal and the player is
 * within 20 units, it chases that animal and attacks it instead. Start picks a random texture and
 * starting state and shrinks child horses.
 */
using UnityEngine;

public class allyScript : MonoBehaviour {

    public bool isAlly = false;
    public bool needFight;
    public int lvlNeed;
    public float turnSpeed;
    bool changeRot;
    bool changeStand;
    bool changeWalkRot;
    public Animation anim;
    /// <summary>
    /// Found by the name "Player" in Start.
    /// </summary>
    GameObject pl;
    GameObject enemy;
    public float damage;
    /// <summary>
    /// The spawn point that anchors the wandering radius.
    /// </summary>
    Vector3 startPos;
    public Texture[] horseTexture;
    public SkinnedMeshRenderer mat;
    public string[] stayAnims;
    public bool iFuckedWithYou = false;
    public bool iAmYourChild = false;
    public GameObject plane;
	// Use this for initialization
	void Start ()
    {
        pl = GameObject.Find("Player");
        startPos = transform.position;
        // Range(0, 2) returns 0 or 1, a coin flip between idling and walking.
        int rand = Random.Range(0, 2);
        if (rand == 0)
        {
            changeStand = false;
        }
        if (rand == 1)
        {
            changeStand = true;
        }
        // Picks a random texture, so horseTexture must not be empty.
        mat.material.mainTexture = horseTexture[Random.Range(0, horseTexture.Length)];
        // A child is scaled to 0.6 and also has iFuckedWithYou forced true.
        if (iAmYourChild)
        {
            iFuckedWithYou = true;
            transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }
    }
    void Update()
    {
        // Clears pitch and roll every frame, so LookRotation toward targets at other heights and
        // physics pushes never tilt the horse.
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
        if (isAlly)
        {
            if (plane.activeInHierarchy)
            {
                plane.SetActive(false);
            }
            // The chase runs only while the player is within 20 units; farther away the horse
            // follows the player but keeps its target.
            if (enemy != null && Vector3.Distance(transform.position, pl.transform.position) < 20)
            {
                if (enemy.GetComponent<BotController>().agressive && enemy.GetComponent<BotController>().healthCurrent > 0)
                {
                    transform.rotation = Quaternion.LookRotation(enemy.transform.position - transform.position, Vector3.up);
                    if (Vector3.Distance(transform.position, enemy.transform.position) > 3)
                    {
                        anim.CrossFade("Horse_Armature|horse_run");
                        // The run speed is 1.7 * 6 = 10.2 units per second.
                        transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
                    }
                    else
                    {
                        anim.CrossFade("Horse_Armature|horse_attack1");
                        // A 1-in-100 chance per frame, so hits depend on frame rate; at 60 fps
                        // that is about 0.6 hits per second.
                        int rand = Random.Range(0, 100);
                        if (rand == 0)
                        {
                            enemy.GetComponent<BotController>().healthCurrent -= damage;
                        }
                    }
                }
                else
                {
                    // Dropping a dead or calm target lets OnTriggerStay pick a new one.
                    enemy = null;
                    transform.rotation = Quaternion.LookRotation(pl.transform.position - transform.position, Vector3.up);
                    if (Vector3.Distance(transform.position, pl.transform.position) > 8)
                    {
                        transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
                        anim.CrossFade("Horse_Armature|horse_run");
                    }
                    else
                    {
                        // A new idle clip is chosen only when neither eat nor stay is playing, so
                        // those clips finish; stayAnims must not be empty.
                        if (!anim.IsPlaying("Horse_Armature|horse_eat") && !anim.IsPlaying("Horse_Armature|horse_stay"))
                        {
                            anim.CrossFade(stayAnims[Random.Range(0, stayAnims.Length)]);
                        }
                    }
                }
            }
            else
            {
                transform.rotation = Quaternion.LookRotation(pl.transform.position - transform.position, Vector3.up);
                if (Vector3.Distance(transform.position, pl.transform.position) > 8)
                {
                    anim.CrossFade("Horse_Armature|horse_run");
                    transform.position += transform.forward * 1.7f * 6 * Time.deltaTime;
                }
                else
                {
                    if (!anim.IsPlaying("Horse_Armature|horse_eat") && !anim.IsPlaying("Horse_Armature|horse_stay"))
                    {
                        anim.CrossFade(stayAnims[Random.Range(0, stayAnims.Length)]);
                    }
                }
            }
        }
        else
        {
            // The roll runs 0 to 200: 0 stops walking and 200 starts it, each with a 1-in-201
            // chance per frame, and any other value keeps the state.
            int rand = Random.Range(0,201);
            if (rand == 0)
            {
                changeStand = false;
            }
            if (rand == 200)
            {
                changeStand = true;
            }
            if (changeStand)
            {
                // The same rolls set the turn direction and whether the horse turns at all.
                int rand1 = Random.Range(0, 201);
                if (rand1 == 0)
                {
                    changeRot = false;
                }
                if (rand1 == 200)
                {
                    changeRot = true;
                }
                int rand2 = Random.Range(0, 201);
                if (rand2 == 0)
                {
                    changeWalkRot = false;
                }
                if (rand2 == 200)
                {
                    changeWalkRot = true;
                }
                if (changeWalkRot)
                {
                    if (changeRot)
                    {
                        transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0f);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y - turnSpeed * Time.deltaTime, 0f);
                    }
                }

                anim.Play("Horse_Armature|horse_walk");
                // Walks at 1 unit per second.
                transform.position += transform.forward * Time.deltaTime;
                // Beyond 10 units from the spawn point, an extra left turn of twice turnSpeed is
                // added, so the horse curves back toward it.
                if (Vector3.Distance(transform.position, startPos) > 10)
                {
                    transform.rotation = Quaternion.Euler(0f, transform.rotation.eulerAngles.y - turnSpeed * 2 * Time.deltaTime, 0f);
                }
            }
            else
            {
                if (!anim.IsPlaying("Horse_Armature|horse_eat") && !anim.IsPlaying("Horse_Armature|horse_stay"))
                {
                    anim.CrossFade(stayAnims[Random.Range(0,stayAnims.Length)]);
                }
            }
        }
    }
    /// <summary>
    /// Applies a force opposite to the collision impulse, pushing touching allies apart.
    /// </summary>
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.CompareTag("ally"))
        {
            GetComponent<Rigidbody>().AddForce(coll.impulse * -1f);
        }
    }
    void OnTriggerStay(Collider coll)
    {
        if (isAlly)
        {
            if (coll.CompareTag("Animal"))
            {
                // Keeps the first aggressive, living animal found; a new target is taken only after
                // the current one leaves or stops being a threat.
                if (enemy == null && coll.GetComponent<BotController>().agressive && coll.GetComponent<BotController>().healthCurrent > 0)
                {
                    enemy = coll.gameObject;
                }
            }
        }
    }
    /// <summary>
    /// Any animal that leaves clears the target, even if it was not the one being chased.
    /// </summary>
    void OnTriggerExit(Collider coll)
    {
        if (isAlly)
        {
            if (coll.CompareTag("Animal"))
            {
                enemy = null;
            }
        }
    }
}
