/*
 * Mediator base with no loading queue, giving subclasses empty hooks for view setup, optionally
 * from a given root transform, and for extra notification interests.
 */
using PureMVC.Patterns;
using System.Collections.Generic;

namespace BririBex
{
  public class RALREVANMediatorLocalBase : Mediator
  {
    public RALREVANMediatorLocalBase( string name ) : base(name)
    {

    }

    public virtual void InitViewComponent()
    {
    }

    public virtual void InitViewComponent( UnityEngine.Transform root )
    {
    }


    //------------------ All_Extend --------------------
    public virtual void InitExtend()
    {
    }
    public virtual void OnRemoveExtend()
    {
    }
    public virtual IList<string> ListNotificationInterestsExtend( IList<string> list )
    {
      return list;
    }
  }
}
