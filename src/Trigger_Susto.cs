/*
 * When the player enters this trigger, a one-in-three roll decides whether the scare for this
 * trigger's place runs, through the Sustos component on the object tagged GameController. Because
 * sequenciaForaRandom is static, misses are counted across all triggers, and a hit from any
 * trigger resets the count. After six misses in a row the count resets and a message is logged,
 * but no scare is forced.
 */
using UnityEngine;
using System;

public class Trigger_Susto : MonoBehaviour
{
    public Lugares lugarSusto;

    public static int sequenciaForaRandom = 0;

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            // Range with int arguments excludes the upper bound, so it returns 1, 2 or 3, and only
            // 1 starts the scare.
            if(UnityEngine.Random.Range(1,4) == 1)
            {
                sequenciaForaRandom = 0;
                Debug.Log("Dentro do Random");
                AtivarSusto();
            }else{
                sequenciaForaRandom += 1;
                if(sequenciaForaRandom > 5)
                {
                    sequenciaForaRandom = 0;
                    Debug.Log("Sequencia De Random");
                }
                Debug.Log("Fora do Random");
            }
        }
    }
    void AtivarSusto(){
        // The scene needs an object tagged GameController that carries Sustos, or this lookup
        // fails.
        Sustos sust = GameObject.FindWithTag("GameController").GetComponent<Sustos>();
        // Each place calls the Sustos method for that place; a value with no case does nothing.
        switch(lugarSusto)
        {
            case Lugares.SalaPrincipal:
                sust.SalaPrincipal();
                break;
            case Lugares.Lavabo:
                sust.Lavabo();
                break;
            case Lugares.Entrada:
                sust.Entrada();
                break;
            case Lugares.Cozinha:
                sust.Cozinha();
                break;
            case Lugares.SalaJantar:
                sust.SalaJantar();
                break;
            case Lugares.Dispenca:
                sust.Dispensa();
                break;
            case Lugares.Quarto1:
                sust.Quarto1();
                break;
            case Lugares.Quarto2:
                sust.Quarto2();
                break;
            case Lugares.QuartoCrianca:
                sust.QuartoCrianca();
                break;
            case Lugares.Banheiro:
                sust.Banheiro();
                break;
            case Lugares.BenheiroAndar2:
                sust.BanheiroAndar2();
                break;
            case Lugares.Biblioteca:
                sust.Biblioteca();
                break;
            case Lugares.Escritorio:
                sust.Escritorio();
                break;
        }
    }
    /// <summary>
    /// Each trigger picks its value through the public lugarSusto field.
    /// </summary>
    public enum Lugares
    {
        SalaPrincipal,
        Lavabo,
        Entrada,
        Cozinha,
        SalaJantar,
        Dispenca,
        Quarto1,
        Quarto2,
        QuartoCrianca,
        Banheiro,
        BenheiroAndar2,
        Biblioteca,
        Escritorio
    }
}
