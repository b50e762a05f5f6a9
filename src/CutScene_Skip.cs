using UnityEngine;

public class CutScene_Skip : MonoBehaviour {

    public GameObject FadeObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	    // Return skips only while FadeObj's parent is active. Btn_Skip itself has no such check.
	    if(Input.GetKeyDown(KeyCode.Return) && FadeObj.transform.parent.gameObject.activeInHierarchy )
        {
            Btn_Skip();
        }
	}

    public void Btn_Skip()
    {
        FadeObj.SetActive(true);
    }
}
