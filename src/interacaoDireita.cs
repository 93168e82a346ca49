using UnityEngine;

public class interacaoDireita : MonoBehaviour
{
    private bool interagivel;

    public GameObject porta;
    public Camera cam;
    private int angulo;

    private Quaternion rotacao;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Mirror of interacao for a door swinging the other way, with the same per-frame easing
        // toward the target angle.
        rotacao = Quaternion.Euler(0,angulo,0);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotacao, Time.deltaTime * 3);

        if(interagivel == true){
            if(Input.GetKeyDown(KeyCode.E)){
                // Toggles between shut (0) and open (+90).
                if(angulo == 90)
                {
                    angulo = 0;
                }
                else
                {
                    angulo = 90;
                }
            }
        }

        // The interaction flag is updated after the key check, so a press acts on last frame's
        // aim.
        RaycastHit hit;

        if(Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 15)){
            if(hit.collider.transform == porta.transform){
                // The door must be hit within 2 units.
                if(hit.distance <= 2){
                    interagivel = true;
                    return;
                }else{
                    interagivel = false;
                    return;
                }
            }
            else
            {
                interagivel = false;
            }
        }
        else
        {
            interagivel = false;
        }
    }
}
