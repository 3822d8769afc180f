/*
 * Hand-card mediator for this variant; it builds a RALREVANZhjHandCardVController on the given
 * root and exposes it through a typed property.
 */
using UnityEngine;


using PureMVC.Interfaces;
using PureMVC.Patterns;


namespace ZalvaFen
{
    public class RALREVANZhjHandCardMController : SSWYHandCardMController
    {

        public override void InitViewComponent(Transform root)
        {
           ViewComponent = new RALREVANZhjHandCardVController(root);
        }
        
        /// <summary>
        /// The view component.
        /// <para>{param:component.type}</para>
        /// </summary>
        public new RALREVANZhjHandCardVController Zhj_ViewComponent
        {
            // The cast throws if the stored view is another type.
            get { return (RALREVANZhjHandCardVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }
}
