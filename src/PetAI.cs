/*
 * Holds a reference to a Pet settings asset and has no behaviour of its own.
 */
using UnityEngine;

public class PetAI : MonoBehaviour
{
    public Pet pet;
    
}
