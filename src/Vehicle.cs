/*
 * Serializable vehicle data (object, name, price, lock state and stats), editable in the Unity
 * inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class Vehicle {

    public GameObject CarObject;
    public string Name;
    public int price;
    public bool isLocked;
    [Header("write between 0 to 100")]
    public float speed;
    public float power;
    public float handeling;



}
