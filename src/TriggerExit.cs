/*
 * When a Player-tagged collider enters this trigger, resets the first Joystick found, if any, then
 * sends returnLevel to that player.
 */
using UnityEngine;

[System.Serializable]
public class TriggerExit : MonoBehaviour
{

    private Joystick gan;

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            gan = (Joystick)FindObjectOfType(typeof(Joystick));
            // 重置摇杆
            if (gan) gan.ResetJoystick();
            other.SendMessage("returnLevel",SendMessageOptions.DontRequireReceiver);
        }
    }

    void Main()
    {
    }
}
