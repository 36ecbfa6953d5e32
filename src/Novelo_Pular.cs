/*
 * While the static flag pular is set, every second this object's Rigidbody gets a forward push of
 * random strength between 0 and 500.
 */
using UnityEngine;
using System;

public class Novelo_Pular : MonoBehaviour
{
    public static bool pular = false;
    private float tempo;

    // Update is called once per frame
    void Update()
    {
        if(pular)
        {
            tempo += Time.deltaTime;
            if(tempo > 1)
            {
                tempo = 0;
                this.GetComponent<Rigidbody>().AddForce( this.transform.forward * (UnityEngine.Random.value * 500));
            }
        }
    }
}
