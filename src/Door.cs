/*
 * Sets the animator's Open flag once E is pressed while any collider is inside this object's
 * trigger; nothing here ever clears it again.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Animator animator;

    private bool _colidindo;
    private bool _portaAberta;

    void Start()
    {

    }

    void Update()
    {
        if(_colidindo && Input.GetKeyDown(KeyCode.E))
        {
            _portaAberta = true;
            animator.SetBool("Open", _portaAberta);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        _colidindo = true;
    }

    void OnTriggerExit(Collider other)
    {
        _colidindo = false;
    }
}
