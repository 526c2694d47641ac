/*
 * Handles the drop-off step. A collider tagged "passenger_drop" hides the pick point and the
 * civil_drop objects, shows cam, and reports the level cleared to RaceManager. Update then
 * schedules cam to turn off after five seconds.
 */
using UnityEngine;

public class passenger_drop : MonoBehaviour
{
    /// <summary>
    /// Set in Start; passenger_script writes this pick point through it, so Start must run before a
    /// pickup.
    /// </summary>
    public static passenger_drop instance;

    public GameObject cam;

    public GameObject pick_point;

    public GameObject[] civil_drop;

    private bool iscam;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        iscam = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (iscam)
        {
            // The flag is cleared at once, so one trigger queues one timer.
            Invoke("Cam_disable", 5F);
            iscam = false;
        }


        // Runs every frame cam is active, so the objects the trigger hid come back on the next
        // frame.
        if (cam.activeInHierarchy == true)
        {
            for (int i = 0; i < civil_drop.Length; i++)
            {
                civil_drop[i].SetActive(true);
            }
        }
    }


    void Cam_disable()
    {
        cam.SetActive(false);

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "passenger_drop")
        {
            print("hereeeee");
            iscam = true;
            this.pick_point.SetActive(false);
            this.cam.SetActive(true);
            for (int i = 0; i < civil_drop.Length; i++)
            {
                civil_drop[i].SetActive(false);
            }
            RaceManager.instance.LevelCleared();
        }
    }

}
