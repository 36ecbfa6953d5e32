/*
 * Plays room-specific scares when its public methods are called: most play a clip loaded from
 * Resources, some switch a light or fog object on or off, and two only set static flags on other
 * classes. Timed reversals run through the TurnOffOn coroutine, started on this component, so they
 * depend on it staying active.
 */
using System.Collections;
using UnityEngine;

public class Sustos : MonoBehaviour {
    public GameObject salaLareira;
    public GameObject lavaboLuz;
    public GameObject escadaLa;
    public GameObject cozinhaChaleira;
    public GameObject dispencaNeblina;
    public GameObject banheiroNeblina;
    public GameObject banheiro2Neblina;
    public GameObject quartoCriancaBerco;
    public GameObject escritorioLuz;

    void Update() {
        
    }

    public void SalaPrincipal() {
        // The as cast gives null when the asset at this path is missing or is not an AudioClip.
        AudioClip audio = Resources.Load("Audio/SustoSalaRisada") as AudioClip;
        // Playing at the main camera's position puts the sound at the listener instead of inside
        // the room.
        AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);
    }

    public void Lavabo() {
        AudioClip audio = Resources.Load("Audio/SustoDesligarLuz") as AudioClip;
        AudioSource.PlayClipAtPoint(audio, Camera.main.transform.position);

        // The light goes dark now and the coroutine turns it back on 5 seconds later.
        lavaboLuz.SetActive(false);
        StartCoroutine(TurnOffOn(lavaboLuz, true, 5));
    }
    
    public void Entrada() { //animacao de pular
        Novelo_Pular.pular = true;
    }

    public void Cozinha() {
        AudioClip audio = Resources.Load("Audio/SustoCozinhaChaleira") as AudioClip;
        AudioSource.PlayClipAtPoint(audio, cozinhaChaleira.transform.position);
    }

    public void SalaJantar() {
        LuzPiscando.piscar = true;
    }

    public void Dispensa() { //neblina
        dispencaNeblina.SetActive(true);
        // The fog is hidden again after 10 seconds, and a repeat call before then starts a second
        // timer.
        StartCoroutine(TurnOffOn(dispencaNeblina, false, 10));
    }

    public void Quarto1() {
    }

    public void Quarto2() {

    }

    public void QuartoCrianca() { //barulho de bebe chorando
        AudioClip audio = Resources.Load("Audio/SustoCriancaChorando") as AudioClip;
        AudioSource.PlayClipAtPoint(audio, quartoCriancaBerco.transform.position);
    }

    public void Banheiro() { //neblina
        banheiroNeblina.SetActive(true);
        AudioClip audio = Resources.Load("Audio/SustoChuveiro") as AudioClip;
        AudioSource.PlayClipAtPoint(audio, banheiroNeblina.transform.position);
        StartCoroutine(TurnOffOn(banheiroNeblina, false, 10));
    }

    public void BanheiroAndar2() { //neblina
        banheiro2Neblina.SetActive(true);
        AudioClip audio = Resources.Load("Audio/SustoChuveiro") as AudioClip;
        AudioSource.PlayClipAtPoint(audio, banheiro2Neblina.transform.position);        
        StartCoroutine(TurnOffOn(banheiro2Neblina, false, 10));
    }

    public void Biblioteca() {
       
    }

    public void Escritorio() {
        escritorioLuz.SetActive(true);
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the switch is delayed for as long as the pause menu
    /// holds timeScale at 0.
    /// </summary>
    IEnumerator TurnOffOn(GameObject objectToTurn, bool turnOn, float waitTime) {
        yield return new WaitForSeconds(waitTime);
        objectToTurn.SetActive(turnOn);
    }
}
