using UnityEngine;

/// <summary>
/// Trigger zone that swaps one object for another and plays a sound when the player enters. This
/// needs a trigger collider on this object and a Rigidbody on one side of the contact.
/// </summary>
public class Entered : MonoBehaviour {
    public GameObject Activated;
    public GameObject Deactivated;
	public AudioSource source;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        // Only objects tagged exactly "Player" count. The swap and sound repeat on every entry.
        if(other.gameObject.tag == "Player" )
        {
            Activated.SetActive(true);
            Deactivated.SetActive(false);
			source.Play ();
        }
    }
}
