/*
 * Explodes each time the component is enabled, damaging and pushing everything within
 * explosionRadius. Awake quadruples explosionDamage once when enemy is set. Bomb scales damage
 * linearly with distance from each collider's bounds, sends it through ApplyDamage, then queries
 * the sphere again to add explosion force to rigidbodies.
 */
using UnityEngine;

public class Explosive : MonoBehaviour
{
    public float explosionRadius = 5F;
    public float explosionPower = 10F;
    public float explosionDamage = 100F;
    public bool enemy;

    public virtual void Awake()
    {
        if (this.enemy)
        {
            this.explosionDamage *= 4;
        }
    }

    public virtual void OnEnable()
    {
        this.Bomb();
    }

    public virtual void Bomb()
    {
        Vector3 vector = this.transform.position;
        Collider[] array = UnityEngine.Physics.OverlapSphere(vector, this.explosionRadius);
        for (int i = 0; i < array.Length; i++)
        {
            Collider collider = array[i];
            Vector3 b = collider.ClosestPointOnBounds(vector);
            float num = Vector3.Distance(b, vector);
            float num2 = 1F - UnityEngine.Mathf.Clamp01(num / this.explosionRadius);
            num2 *= this.explosionDamage;
            // A non-enemy blast hits Enemy-tagged colliders five times harder: at the centre with
            // the default 100 damage that is 500.
            if (!this.enemy && collider.CompareTag("Enemy"))
            {
                num2 *= 5;
            }
            // Payload is the fixed 10, the damage truncated to int and the fixed 6.
            int[] obj = new int[3];
            obj[0] = 10;
            obj[1] = (int) num2;
            obj[2] = 6;
            collider.SendMessageUpwards("ApplyDamage", obj, SendMessageOptions.DontRequireReceiver);
        }
        array = UnityEngine.Physics.OverlapSphere(vector, this.explosionRadius);
        int j = 0;
        Collider[] array2 = array;
        for (int k = array2.Length; j < k; j++)
        {
            Collider collider2 = array2[j];
            if ((bool)collider2.rigidbody)
            {
                collider2.rigidbody.AddExplosionForce(this.explosionPower, vector, this.explosionRadius, 3F);
            }
        }
    }
}
