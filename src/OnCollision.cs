using UnityEngine;

public class OnCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public GameObject Prompt;

    /// <summary>
    /// Shows Prompt when an object tagged "Player" touches this one, and records this gate as the
    /// one TopDownToCar enters. Nothing here hides it again.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag=="Player")
        {
            GameManager.Current_Car_Gate = gameObject;
            if (!Prompt.activeInHierarchy)
            {
                Prompt.SetActive(true);
            }
        }
    }
}
