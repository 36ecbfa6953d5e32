using UnityEngine;
using System;
using UnityEngine.UI;


public class LuzPiscando : MonoBehaviour
{
    private float tempoPiscando;

    public static bool piscar = false;

    private float frequencia;

    private float tempo;

    private Light luz;
    // Start is called before the first frame update
    void Start()
    {
        luz = GetComponentInChildren<Light>();
        frequencia = UnityEngine.Random.value;
    }

    // Update is called once per frame
    void Update()
    {
        // Only the dining-room scare sets piscar; without it the light holds.
        if(!piscar)
        {
            return;
        }
        // Step and limit both scale by frequencia, so toggles come about one second apart: at 0.4,
        // tempo gains 0.4 per second.
        tempo += Time.deltaTime*frequencia;

        if(tempo > frequencia)
        {
            tempo = 0;
            frequencia = UnityEngine.Random.value;

            if(luz.enabled == true)
            {
                luz.enabled = false;
            }else{
                luz.enabled = true;
            }
        }

        tempoPiscando += Time.deltaTime;
        // After 10 seconds of flicker, the light ends forced on.
        if(tempoPiscando > 10)
        {
            tempoPiscando = 0;
            piscar = false;
            luz.enabled = true;
        }
    }
}
