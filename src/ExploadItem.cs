using UnityEngine;
using Exploder;

/// <summary>
/// A breakable bomb/prop: hits take its life, and at zero (or when Expload is called) it is blown
/// apart by its ExploderObject. MissionTarget's ExploadItem goal watches life reach zero.
/// </summary>
public class ExploadItem : MonoBehaviour
{
    public ExploderObject eo;

    public int life = 50;

    bool isExpload;

    public void TakeDamage(Damage damage)
    {
        if (isExpload)
        {
            return;
        }
        life -= damage.value;
        if (life <= 0)
        {
            Expload();
        }
    }

    public void Expload()
    {
        if (isExpload)
        {
            return;
        }
        isExpload = true;
        life = 0;
        if (eo == null)
        {
            eo = GetComponent<ExploderObject>();
        }
        // Without an ExploderObject the item simply disappears.
        if (eo != null)
        {
            eo.ExplodeObject(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
