/*
 * Stores a target for subclasses; AdTargetInit does nothing unless a subclass overrides it.
 */
using UnityEngine;

public class AutoDestructChecker : MonoBehaviour
{
    protected AutoDestruct DestructTarget;
    public void SetAutoDestruct(AutoDestruct KKGEAJDNHDM)
	{
        DestructTarget = KKGEAJDNHDM;
	}
    public virtual void AdTargetInit()
    {
    }
}
