/*
 * Exposes the hand-card view as the game-specific view type, and InitViewComponent builds that
 * view over the given root transform.
 */
using UnityEngine;
using BririBex;

namespace ZalvaFen {
    public class RALREVANNanDaGangHandCardMController : SSWYHandCardMController {
        public RALREVANNanDaGangHandCardVController Mc_ViewComponent {
            // The cast throws if the stored view is of another type; a null view casts to null.
            get { return (RALREVANNanDaGangHandCardVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override void InitViewComponent(Transform root) {
            ViewComponent = new RALREVANNanDaGangHandCardVController(root);
        }
    }
}
