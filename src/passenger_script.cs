/*
 * Handles the pickup step. A collider tagged "passenger" hides this pick point, shows cam, and
 * enables the drop pick point through passenger_drop.instance. Four seconds later the civil_pick
 * objects are hidden. Update sees the iscam flag and schedules cam off five seconds later.
 */
using UnityEngine;

public class passenger_script : MonoBehaviour
{
    public static passenger_script instance;

    public GameObject cam;

    public GameObject pick_point;

    public GameObject[] civil_pick;
    private bool iscam;


    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        iscam = false;
        for (int i = 0; i < civil_pick.Length; i++)
        {
            civil_pick[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(iscam)
        {
            Invoke("Cam_disable", 5F);
            iscam = false;

            // The trigger has just activated cam, so this branch runs only if cam or a parent is
            // inactive.
            if(cam.activeInHierarchy == false)
            {
                for (int i = 0; i < civil_pick.Length; i++)
                {
                    civil_pick[i].SetActive(false);
                }
            }
        }
    }

    void Cam_disable()
    {
        cam.SetActive(false);
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "passenger")
        {
            print("hereeeee");
            iscam = true;
            this.pick_point.SetActive(false);
            this.cam.SetActive(true);
            // Invoke finds the method by this exact string, so renaming passeger_disable breaks
            // the call without a compile error.
            Invoke("passeger_disable",4F);
            // This throws if passenger_drop has not run its Start yet.
            passenger_drop.instance.pick_point.SetActive(true);
        }
    }

    void passeger_disable()
    {
        for (int i = 0; i < civil_pick.Length; i++)
        {
            civil_pick[i].SetActive(false);
        }
    }

}
