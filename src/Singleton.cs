using UnityEngine;

/// <summary>
/// Scene-wide holder for shared bot sounds; Instance finds an existing one or creates an empty one
/// on demand.
/// </summary>
public class Singleton : MonoBehaviour 
{
    private static Singleton _instance;

    /// GLOBAL Sound Vars

    [Header("Звуки для ботов")]
    public AudioSource sndBoarAttack;
    public AudioSource sndBoarDamage;
    public AudioSource sndBoarDeath;




    // The main property that will be called by outside classes to reference the class instance.
    public static Singleton Instance
    {

        get
        {

            // If the instance variable is null, search the scene to see if an instance already exists. If it does, set the instance variable equal to that instance to prevent a duplicate creation.

            if (_instance == null)
            {

                _instance = FindObjectOfType<Singleton>();



                // If no instance already exists, create one and set the instance variable to it.

                if (_instance == null)
                {

                    // A created instance has no AudioSources assigned, so its sound fields are
                    // null.
                    GameObject go = new GameObject("Singleton");

                    _instance = go.AddComponent<Singleton>();

                }

            }



            return _instance;

        }

    }
}
