using UnityEngine;

public class interacao : MonoBehaviour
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
        // Slerp toward the target each frame eases the door in; with factor deltaTime*3 it covers
        // a fraction of the remaining angle per frame.
        rotacao = Quaternion.Euler(0,angulo,0);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotacao, Time.deltaTime * 3);

        if(interagivel == true){
            if(Input.GetKeyDown(KeyCode.E)){
                // Toggles between shut (0) and open (-90) on each E press while the door is aimed
                // at within range.
                if(angulo == -90)
                {
                    angulo = 0;
                }
                else
                {
                    angulo = -90;
                }
            }
        }

        // The aim check runs after the toggle, so a press uses the previous frame's result.
        RaycastHit hit;

        if(Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, 15)){
            if(hit.collider.transform == porta.transform){
                // Only hits within 2 units allow interaction.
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
