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
    /// Shows Prompt when an object tagged "Player" touches this one. Nothing here hides it again.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag=="Player")
        {
            if (!Prompt.activeInHierarchy)
            {
                Prompt.SetActive(true);
            }
        }
    }
}
