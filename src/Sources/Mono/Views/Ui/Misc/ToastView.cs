/*
 * Shows a one-off toast from the UI entity's message component. InitializeView links the
 * GameObject to the entity and stores the text, Start displays it and plays the toast sound,
 * FrameEvent stops the Animator and flags the entity destroyed, and DestroyView unlinks and
 * destroys the GameObject.
 */
using UnityEngine;
using Entitas;
using Entitas.Unity;
using Sources.Mono.Widgets;

namespace Sources.Mono.Views.Ui.Misc
{
    public class ToastView : MonoBehaviour, IViewController
    {
        public TapText msgText;
        
        UiEntity _uiEntity;
        private string _msg;
        
        /// <summary>
        /// Must run before Start, because Start reads _msg.
        /// </summary>
        public void InitializeView(Contexts contexts, IEntity entity)
        {
            _uiEntity = (UiEntity) entity;
            gameObject.Link(entity);
            _msg = ((UiEntity) entity).message.value;
        }

        public void RefreshView(Contexts contexts, IEntity entity)
        {
            
        }

        private void Start()
        {
            msgText.str = _msg;
            // 播放提示音
            SoundPlayer.Instance.Toast();
        }

        /// <summary>
        /// Stops the Animator before flagging the entity, so the animation does not keep running
        /// while teardown proceeds.
        /// </summary>
        public void FrameEvent()
        {
            GetComponent<Animator>().enabled = false;
            _uiEntity.isDestroyed = true;
        }

        public void DestroyView()
        {
            var go = gameObject;
            go.Unlink();
            Destroy(go);
        }
    }
}
