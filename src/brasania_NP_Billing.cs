/*
 * Component with only an empty OnEnable, so attaching it has no effect.
 */
using UnityEngine;

public class brasania_NP_Billing : MonoBehaviour {

    void OnEnable()
    {
      
    }


}
