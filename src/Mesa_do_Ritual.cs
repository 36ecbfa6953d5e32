using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Mesa_do_Ritual : MonoBehaviour
{
    public GameObject historia;
    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    void MudarCena()
    {

    }
    void ColocarObjetos()
    {
        
    }
    public void Teletransportar()
    {
        // Throws if no object is tagged Player; the target is a fixed world position.
        GameObject.FindWithTag("Player").transform.position = new Vector3(4 ,  5 , -14);
        StartCoroutine(ImagensHistoria());
    }
    IEnumerator ImagensHistoria()
    {
        // Story appears 10 seconds after the teleport.
        yield return new WaitForSeconds(10f);
        historia.SetActive(true);
    }
}
