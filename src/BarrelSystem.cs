using System;
using Entitas;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates the barrel game object for each barrel entity and attaches it to the tank's view.
/// </summary>
public class BarrelSystem : IReactiveSystem, IReactiveExecuteSystem
{
    /// <summary>
    /// Loads the barrel prefab, parents it to the tank's view and records its view and animator.
    /// </summary>
    public TriggerOnEvent trigger => CoreMatcher.Barrel.OnEntityAdded();

    public void Execute(List<Entity> entities)
    {
        foreach (var e in entities)
        {
            GameObject rd = null;
            string resource = e.barrel.resource;
            // A failed load leaves rdPrefab null; Instantiate then throws, the exception is
            // logged, and the entity gets no BarrelView.
            GameObject rdPrefab = Resources.Load<GameObject>(resource);

            try
            {
                rd = GameObject.Instantiate(rdPrefab) as GameObject;
            }
            catch (Exception)
            {
                Debug.Log("Cannot instantiate " + rdPrefab);
            }

            if (rd != null)
            {
                rd.transform.parent = e.view.gameObject.transform;
                rd.transform.localPosition = e.barrel.position;
                // World rotation is set after parenting, so the tank's own rotation does not
                // change the barrel's starting angle.
                rd.transform.rotation = e.barrel.rotation;

                e.AddBarrelView(rd);

                // Attach animator if found (so we the code knows how to call the animator!)
                Animator anim = rd.transform.GetComponentInChildren<Animator>();
                if (anim!=null)
                {
                    // Without an Animator the anim field stays null, and ShootSystem skips the
                    // fire trigger.
                    e.barrel.anim = anim;
                }
            }
        }
    }
}
