/*
 * Hands this object's mesh and material over to its parent's renderer, moves the effect objects
 * under the parent, and then deactivates itself. What OnEnable does depends on functionID. With 1
 * it repeats the handover, with 2 it takes the effects back and clears the parent mesh before
 * destroying itself, and with 3 it does the same but only deactivates. @bool marks a handover that
 * just happened, so the OnDisable triggered by that deactivation leaves the parent's mesh in
 * place.
 */
using System;
using UnityEngine;

[Serializable]
public class CloneMesh : MonoBehaviour
{
    public GameObject objPar;

    public Mesh mesh;

    public Material matl;

    public GameObject effect;

    public GameObject effectRear;

    public bool @bool;

    /// <summary>
    /// 1 hands over on enable, 2 destroys and 3 detaches; any other value makes OnEnable do
    /// nothing.
    /// </summary>
    public int functionID;

    public CloneMesh()
    {
        functionID = 1;
    }

    public virtual void Start()
    {
        objPar = transform.parent.gameObject;
        if (objPar)
        {
            mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
            matl = gameObject.renderer.material;
        }
        if (mesh != null && matl != null)
        {
            @bool = true;
            if (effect)
                effect.transform.parent = transform.parent;
            if (effectRear)
                effectRear.transform.parent = transform.parent;
            // Start adds the renderer components to the parent; OnEnable only reuses a MeshFilter
            // that is already there.
            objPar.AddComponent("MeshFilter");
            objPar.AddComponent("MeshRenderer");
            ((MeshFilter)objPar.GetComponent(typeof(MeshFilter))).mesh = mesh;
            objPar.renderer.useLightProbes = true;
            objPar.renderer.material = matl;
            // Deactivating fires OnDisable, which sees @bool and only resets it.
            gameObject.active = false;
        }
    }

    public virtual void OnEnable()
    {
        int id = functionID;
        switch (id)
        {
            case 1:
                if (transform.parent)
                {
                    objPar = transform.parent.gameObject;
                    if (objPar)
                    {
                        mesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
                        matl = gameObject.renderer.material;
                    }
                    if (mesh != null && matl != null)
                    {
                        @bool = true;
                        if (effect)
                            effect.transform.parent = transform.parent;
                        if (effectRear)
                            effectRear.transform.parent = transform.parent;
                        if ((MeshFilter)objPar.GetComponent(typeof(MeshFilter)))
                        {
                            ((MeshFilter)objPar.GetComponent(typeof(MeshFilter))).mesh = mesh;
                            objPar.renderer.useLightProbes = true;
                            objPar.renderer.material = matl;
                        }
                        gameObject.active = false;
                    }
                }
                break;
            case 2:
                DestoryMe();
                break;
            case 3:
                ChangeParent();
                break;
        }
    }

    public virtual void OnDisable()
    {
        if (@bool)
            @bool = false;
        else if (objPar && effect && effectRear && (MeshFilter)objPar.GetComponent(typeof(MeshFilter)))
            ((MeshFilter)objPar.GetComponent(typeof(MeshFilter))).mesh = (Mesh)null;
        gameObject.active = false;
    }

    public virtual void DestoryMe()
    {
        try
        {
            if (objPar && (MeshFilter)objPar.GetComponent(typeof(MeshFilter)))
            {
                // The effects go back under this object first, so the Destroy below removes them
                // along with it.
                if (effect)
                    effect.transform.parent = transform;
                if (effectRear)
                    effectRear.transform.parent = transform;
                ((MeshFilter)objPar.GetComponent(typeof(MeshFilter))).mesh = (Mesh)null;
            }
            // Any exception in the teardown is swallowed.
            UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
        }
        catch (Exception)
        {
        }
    }

    public virtual void ChangeParent()
    {
        try
        {
            if (objPar && (MeshFilter)objPar.GetComponent(typeof(MeshFilter)))
            {
                if (effect)
                    effect.transform.parent = transform;
                if (effectRear)
                    effectRear.transform.parent = transform;
                ((MeshFilter)objPar.GetComponent(typeof(MeshFilter))).mesh = (Mesh)null;
            }
            // Same teardown as DestoryMe, but the object is only deactivated, so it can be enabled
            // again later.
            gameObject.active = false;
        }
        catch (Exception)
        {
        }
    }

    public virtual void Main()
    {
    }
}
