using UnityEngine;
using System.Collections;

[System.Serializable]
public class cloudOnOff : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
        StartCoroutine(cicle());
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

    public virtual IEnumerator cicle()
    {
        // Loops for the object's life; stops only when the coroutine or object is stopped.
        for (;;)
        {
            //emit particles
            particleEmitter.emit = true;
            // Each on and off phase lasts a random 0 to 10 seconds, independently chosen.
            float rand = Random.value * 10;
            yield return new WaitForSeconds(rand);

            //no particles
            particleEmitter.emit = false;
            rand = Random.value * 10;
            yield return new WaitForSeconds(rand);
        }
    }
}
