/*
 * An XmlControl subclass holding one TaskData field. Its Start yields nothing and its Update is
 * empty.
 */
using System;
using UnityScript.Lang;
using System.Collections;

[Serializable]
public class ThirdPersonTask : XmlControl
{
    public XmlControl.TaskData taskObj;

    public override IEnumerator Start()
    {
        return UnityRuntimeServices.EmptyEnumerator;
    }

    public virtual void Update()
    {
    }
}
