/*
 * Records the actors that have made this actor their focus. When this actor's invincible, hide or
 * spell immunity attribute changes, each recorded living source is told that the focus state
 * changed, and the list is then emptied, so sources must register again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleManager
{
    public class FocusComponent : ActorComponent
    {
        public Actor AckSource;

        private List<Actor> _sourcesList = new List<Actor>();
        public List<Actor> SourcesList
        {
            get
            {
                return _sourcesList;
            }
        }

        public override void Init()
        {
            _actor.ActorBecomeFocusEvent += onActorBecomeFocusEvent;
            _actor.ActorAttriChgEvent += onActorAttriChgEvent;
            base.Init();
        }

        private void onActorBecomeFocusEvent(Actor source)
        {
            // Duplicates are ignored, so each source is notified once per change.
            if (!_sourcesList.Contains(source))
            {
                _sourcesList.Add(source);
            }
        }

        /// <summary>
        /// Drops a single source without notifying it.
        /// </summary>
        private void onActorFocuserChangeEvent(Actor source)
        {
            _sourcesList.Remove(source);
        }

        private void onFocusStateChangeEvent()
        {
            for (int i = 0; i < _sourcesList.Count; i++)
            {
                Actor source = _sourcesList[i];
                // Null or dead sources are skipped but are still removed by the Clear below.
                if (source == null || source.Dead)
                {
                    continue;
                }
                source.OnActorFocusStateChangeEvent();
            }
            _sourcesList.Clear();
        }

        private void onActorAttriChgEvent(AttriType attriType, float resultValue)
        {
            // Any change to these attributes triggers the notification, whatever the resulting
            // value.
            if (attriType == AttriType.invincible ||
                attriType == AttriType.hide ||
                attriType == AttriType.spellImmunity)
            {
                onFocusStateChangeEvent();
            }
        }

    }
}
