using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu_Pausa : MonoBehaviour {

	public GameObject tela;

	//tela de tutorial
	public GameObject tutorial;

	void Start() {
		//Desligar o tempo
		Time.timeScale = 0;
		tutorial.SetActive(true);
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Compares to exactly 1, so any other time scale, such as one set by a story screen,
			// makes Escape resume instead of pause.
			if(Time.timeScale == 1) {//se o tempo esta ligado
				AparecerTela();
			} else {
				Continuar();
			}

		}
	}

	public void AparecerTela() {
		//mostrar a tela de pausa
		tela.SetActive(true);
		//parar o tempo
		Time.timeScale = 0;

	}

	public void Continuar() {
		//fechar a tela
		tela.SetActive(false);
		//iniciar o tempo
		Time.timeScale = 1;
	}

	public void MenuPrincipal() {
		//Es to com o tempo parado para mudar de cena
		Time.timeScale = 1;
		SceneManager.LoadScene("Menu_Principal");
	}

	public void ReiniciarFase() {
		//Es to com o tempo parado para mudar de cena
		Time.timeScale = 1;
        SceneManager.LoadScene("Andar_1");
    }

	public void BotaoTutorial() {
		tutorial.SetActive(false);
		Time.timeScale = 1;
	}

    public void IniciarBatalha()
    {
        SceneManager.LoadScene(2);
    }
}
