/*
 * Shows an ordered array of screens one at a time: right arrow or left click moves forward and
 * left arrow moves back. Moving past the last screen either loads scene number cena or hides this
 * object and rewinds to the first screen.
 */
using UnityEngine;

public class Telas_Historias : MonoBehaviour {
	public GameObject[] telas;
	public bool mudarCena = true;
	public int cena = 1;
	private int telaAtual;
	private bool mouseUsado;
	public bool mudarEscalaTempo;
	public float escalaTempo;

	/// <summary>
	/// Because telaAtual is reset to 0 before hiding, enabling the object again starts at the first
	/// screen.
	/// </summary>
	void OnEnable () {
		telas[telaAtual].SetActive(true);
	}
	
	void Update () {
		//HistoriaFase
		//botão esquerdo do mouse e seta da direita
		if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetMouseButtonDown(0)) {
				telas[telaAtual].SetActive(false);
				telaAtual++;
				if (telaAtual <= telas.Length-1) {
					telas[telaAtual].SetActive(true);
				} else {
					if(mudarCena) {
						// Stepping back keeps the final screen visible while the next scene loads.
						telaAtual--;
						telas[telaAtual].SetActive(true);
						Time.timeScale = 1;
						Application.LoadLevel(cena); //mudar para cena certa
					} else {
						telas[telaAtual-1].SetActive(false);
						//voltar tela para o inicio
						telaAtual = 0;
						gameObject.SetActive(false);
					}

					// This runs after either branch, so it overrides the timeScale of 1 set above.
					if(mudarEscalaTempo) {
						Time.timeScale = escalaTempo;
						Debug.Log(Time.timeScale);

					}
				}

		}

		//voltar telas
		if(Input.GetKeyDown(KeyCode.LeftArrow)) {
			if(telaAtual >= 1) {
				telas[telaAtual].SetActive(false);
				telaAtual--;
				telas[telaAtual].SetActive(true);
			}

		}

	}
}
