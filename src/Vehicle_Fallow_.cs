using UnityEngine;

/// <summary>
/// The points the car camera follows while this car is driven.
/// </summary>
public class Vehicle_Fallow_ : MonoBehaviour
{
    public Transform target;
    public Transform targetFixedPosition;
}
