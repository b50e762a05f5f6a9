/*
 * On enable, sets both the big and the small companion to the Stay companion state.
 */
using UnityEngine;

public class Remove_Chase : MonoBehaviour
{
    public v_AICompanion AI_Com_Big;
    public v_AICompanion AI_Com_Small;

    void OnEnable()
    {
        AI_Com_Big.companionState = v_AICompanion.CompanionState.Stay;
        AI_Com_Small.companionState = v_AICompanion.CompanionState.Stay;
    }

    // Update is called once per frame
    void Update ()
    {
		
	}
}
