/*
 * Binds the player-info mediator for this variant to its own view type. InitViewComponent wraps
 * the given root transform in a RALREVANZhjDeskPlayerInfoVController, and the other overrides
 * defer to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANZhjDeskPlayerInfoMController : SSWYDeskPlayerInfoMController
    {
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANZhjDeskPlayerInfoVController(root);
        }

        public override void InitExtend()
        {
            
            base.InitExtend();
        }

        public override void OnRemoveExtend()
        {

            base.OnRemoveExtend();
        }

        public override IList<string> ListNotificationInterestsExtend(IList<string> list)
        {

            return base.ListNotificationInterestsExtend(list);
        }

        /// <summary>
        /// The view component.
        /// <para>{param:component.type}</para>
        /// </summary>
        public new RALREVANZhjDeskPlayerInfoVController Zhj_ViewComponent
        {
            // Typed access to the view; the cast throws InvalidCastException if m_viewComponent
            // holds any other type.
            get { return (RALREVANZhjDeskPlayerInfoVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }
    }

    public class RALREVANZhjDeskPlayerInfoVController : RALREVANDeskPlayerInfoBaseVController
    {
        /// <summary>
        /// Adds nothing to the base view; all setup is done by the base constructor from root.
        /// </summary>
        public RALREVANZhjDeskPlayerInfoVController(Transform root) : base(root)
        {

        }
    }
}
