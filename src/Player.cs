using UnityEngine;

public class Player : MonoBehaviour
{
    public Transform _transform;
    public Transform cameraTransform;
    private Vector2 rotacaoMouse;
    public int sensibilidade;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 mouse = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));

        // Accumulates yaw (x) and pitch (y) in degrees, scaled by sensibilidade.
        rotacaoMouse = new Vector2(rotacaoMouse.x + mouse.x * sensibilidade, rotacaoMouse.y + mouse.y * sensibilidade);

        _transform.eulerAngles = new Vector3(_transform.eulerAngles.x, rotacaoMouse.x, _transform.eulerAngles.z);

        // The pitch is clamped to ±80 so the camera never flips over the top; the yaw is left
        // unbounded.
        rotacaoMouse.y = Mathf.Clamp(rotacaoMouse.y, -80, 80);

        // The sign is negated because a positive X rotation tilts the view down, while moving the
        // mouse up should look up.
        cameraTransform.localEulerAngles = new Vector3(-rotacaoMouse.y, cameraTransform.localEulerAngles.y, cameraTransform.localEulerAngles.z);

    }
}
