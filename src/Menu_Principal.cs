using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu_Principal : MonoBehaviour {

	public GameObject telaCostumes;
	public GameObject telaHistoria;
	public GameObject telaCreditos;

	/// <summary>
	/// Loads by scene name, which must be listed in the build settings.
	/// </summary>
	public void IniciarJogo() {
		SceneManager.LoadScene("Andar_1");
	}

	public void Creditos() {
		telaCreditos.SetActive(true);
	}

	public void FecharJogo() {
		Application.Quit();
	}

	public void Costumes() {
		telaCostumes.SetActive(true);
	}

	public void Historia() {
		telaHistoria.SetActive(true);
	}
}
