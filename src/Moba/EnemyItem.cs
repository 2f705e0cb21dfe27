/*
 * One enemy head slot shows the bound enemy's icon and health, and a tap makes that enemy the
 * controlled actor's target. While the enemy is the target, the slot draws a direction arrow and a
 * stretched line from itself toward the enemy on screen. EnemyListCtrl binds an actor with Show or
 * unbinds it with Hide, ticks OnUpdate every frame and forwards target changes to TargetChanged.
 * OnUpdate gates everything on CanbeSelect. While the slot is highlighted, UpdateLinkTarget
 * projects the enemy's spine anchor into UI space, and a press dragged more than 20 pixels then
 * released clears the target.
 */
using System;
using UnityEngine;
using MobaResDBMeta;

namespace Moba
{
    public class EnemyItem : MonoBehaviour
    {
        /// <summary>
        /// Shared by every slot and incremented on every click, including clicks that are then
        /// rejected.
        /// </summary>
        public static int EnemyQuickClick = 0;

        /// <summary>
        /// Scale from line length to UV width: the line texture repeats once per 12 UI units.
        /// </summary>
        const float invWidth = 1f / 12f;
        public UITexture icon;
        public UISprite blood;
        public UISprite highlight;
        public UISprite back;
        public UISprite dir;
        public UITexture line;
        public Transform cachedTransform;
        int Mode;

        Transform targetSpineTrans;
        public Transform CachedTransform
        {
            get
            {
                if(cachedTransform == null)
                {
                    cachedTransform = this.transform;
                }

                return cachedTransform;
            }
        }

        Ref<ZennoNo.ActorInfo> actorInfoRef;
        public ZennoNo.ActorInfo actorInfo
        {
            get
            {
                return (ZennoNo.ActorInfo)(actorInfoRef);
            }
            set
            {
                actorInfoRef = (Ref<ZennoNo.ActorInfo>)(value);
            }
        }
        public int slot;
        private bool m_bCanSel;
        private bool m_bLastSelStat;
        private bool canUseWUzhishan;
        /// <summary>
        /// Slots start hidden, with no highlight, arrow or line, until Show binds an actor.
        /// </summary>
        void Awake()
        {
            cachedTransform = this.transform;

            this.gameObject.SetActive(false);
            highlight.enabled = false;
            dir.enabled = false;
            SetLineInvisible();
        }

        void Enable()
        {

            this.gameObject.SetActive(true);

            Messenger.Broadcast<int, bool>("EnemyItemStatusChanged", slot, true);
        }

        void Disable()
        {
            this.gameObject.SetActive(false);

            Messenger.Broadcast<int, bool>("EnemyItemStatusChanged", slot, false);
        }

        public void SetLineInvisible()
        {
            line.alpha = 0;
        }

        private Vector3 beginPressPos = Vector3.zero;
        private bool mPress = false;
        private bool mHold = false;

        /// <summary>
        /// A press stores the start position. On release, if UpdateLinkTarget marked the press as a
        /// hold, the controlled actor's target is cleared and the colours reset. A plain release
        /// leaves selection to OnClick.
        /// </summary>
        void OnPress(bool flag)
        {
            mPress = flag;
            if(flag)
            {
                beginPressPos = Input.mousePosition;
            }
            else if(mHold)
            {
                mHold = false;

                BattleActor ctrler = BattleUitls.GetOwnerControlledActor(); 

                if(ctrler != null && ctrler.IsInvalid == false)
                {
                    BattleActorPicker.SetTarget(ctrler, null, true);
                }
                
                highlight.enabled = false;
                line.color = Color.white;
                icon.color = Color.white;
            }
        }

        /// <summary>
        /// Toggles targeting. An unhighlighted slot becomes the target, and if the controlled
        /// actor's aim is now this enemy, the actor is recorded as the click-selected one. A
        /// highlighted slot clears the target and hides the arrow and line.
        /// </summary>
        void OnClick()
        {
            EnemyQuickClick++;

            if (blood == null || actorInfo == null || actorInfo.battleActor == null || actorInfo.battleActor.IsInvalid)
            {
                return;
            }

            if(!CanbeSelect())
            {
                return;
            }

            BattleActor ctrler = BattleUitls.GetOwnerControlledActor(); 

            if(ctrler != null && ctrler.IsInvalid == false && actorInfo.battleActor.IsInvalid == false)
            {
                if(highlight.enabled == false)
                {
                    highlight.enabled = true;
                    BattleActorPicker.SetTarget(ctrler, actorInfo, true);
                    if(ctrler.curAim == actorInfo.battleActor)
                    {
                        BattleActorPicker.ClickSelectedActor = ctrler;
                    }
                }
                else
                {
                    highlight.enabled = false;
                    dir.enabled = false;

                    SetLineInvisible();

                    BattleActorPicker.SetTarget(ctrler, null, true);
                }
            }

        }

        /// <summary>
        /// Visuals are reset before binding so no state from a previous actor remains, and the head
        /// texture loads asynchronously except for icon id 0. OnUpdate runs at once so health and
        /// visibility are right on the first frame. The highlight is then synced with whatever the
        /// controlled actor already aims at, unless that aim is hidden from it.
        /// </summary>
        public void Show(ZennoNo.ActorInfo actorInfo)
        {
            this.gameObject.SetActive(true);
            highlight.enabled = false;
            dir.enabled = false;
            SetLineInvisible();

            this.actorInfo = actorInfo;

            int iconId = ActorDataBase.GetRoleIconID(actorInfo.iRole);
            if (iconId != 0)
            {
                HeroResMgr.LoadHeroHead(iconId, HeadTextureLoadFinish, null, true);
            }
            OnUpdate();

            BattleActor ctrler = BattleUitls.GetOwnerControlledActor();

            if (ctrler != null && ctrler.OwnerBattle != null && ctrler.curAim != null && ctrler.curAim.IsInvalid == false && ctrler.curAim.m_HideController.GetHideState(ctrler) != ZennoNo.HiddinState.Hiddin)
            {
                this.TargetChanged(ctrler.curAim.actorInfo);
            }
        }

        public void Hide()
        {
            actorInfo = null;
            this.gameObject.SetActive(false);
            highlight.enabled = false;
            dir.enabled = false;
            SetLineInvisible();
        }

        /// <summary>
        /// EnemyListCtrl calls this each frame, also on inactive slots, so a bound slot reappears
        /// once its enemy is selectable again. Health fill is hp / maxHp, so 300 of 1200 gives
        /// 0.25; it is 0 when hp is 0 or less.
        /// </summary>
        public void OnUpdate()
        {
            bool active = CanbeSelect();
            if (active)
            {
                this.gameObject.SetActive(true);

                if(actorInfo.attrib.GetAttrValue(AttrType.kHp) <= 0)
                {
                    blood.fillAmount = 0f;
                }
                else
                {
                    blood.fillAmount = (float)actorInfo.attrib.GetAttrValue(AttrType.kHp) / (float)actorInfo.attrib.GetAttrValue(AttrType.kMaxHp);
                }

                if(highlight.enabled)
                {
                    UpdateLinkTarget();
                }
                else
                {
                    DisableLinkTarget();
                }
            }
            else
            {
                highlight.enabled = false;
                dir.enabled = false;
                icon.color = Color.white;

                SetLineInvisible();

                this.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// True when the controlled actor has no valid aim or its aim is hidden from it. False when
        /// there is no controlled actor or no battle.
        /// </summary>
        private bool TargetLose()
        {
            BattleActor ctrler = BattleUitls.GetOwnerControlledActor();
            if(ctrler != null && ctrler.OwnerBattle != null)
            {
                if(ctrler.curAim == null || ctrler.curAim.IsInvalid)
                {
                    return true;
                }

                if(ctrler.curAim.m_HideController.GetHideState(ctrler) == ZennoNo.HiddinState.Hiddin)
                {
                    return true;
                }
            }     

            return false;
        }

        /// <summary>
        /// A press counts as a hold once the drag length plus 0.001 exceeds 20 pixels. The enemy's
        /// spine goes to screen space through the battle camera, then to UI world space through the
        /// UI camera. Both ends are then expressed in the UI root's local space so
        /// UpdateIndicateTarget works in a single space. Without a spine anchor from TargetChanged,
        /// the arrow stays enabled but the line is not redrawn.
        /// </summary>
        private void UpdateLinkTarget()
        {
            if(TargetLose())
            {
                DisableLinkTarget();

                return;
            }

            EnableLinkTarget();

            Vector3 endWorldPoint, dirV3;

            if(mPress)
            {
                endWorldPoint = Input.mousePosition;
                dirV3 = endWorldPoint - beginPressPos;

                if(dirV3.magnitude + 0.001f > 20)
                {
                    mHold = true;

                    line.color = Color.red;
                    icon.color = Color.red;
                }
                else
                {
                    mHold = false;

                    line.color = Color.white;
                    icon.color = Color.white;
                }
            }
            else
            {
                line.color = Color.white;
                icon.color = Color.white;
            }
            
            if(BattleCamera.Instance == null)
            {
                return;
            }

            Camera cam = BattleCamera.Instance.camera;
            Camera uiCamera = JALBEREN.UIManager.Instance.uiCamera.cachedCamera;

            if (uiCamera != null && cam != null && targetSpineTrans != null)
            {
                var parent = JALBEREN.UIManager.Instance.transform;

                Vector3 dotA = parent.InverseTransformPoint(this.dir.cachedTransform.position);
                Vector3 screenPos = Vector3.zero;
                UIGlobalMethods.WorldToScreenPoint(cam, targetSpineTrans.position, out screenPos);
                Vector3 worldPos = UIUtils.GetWorldPos(uiCamera, screenPos);

                Vector3 dotB = parent.InverseTransformPoint(worldPos);

                UpdateIndicateTarget(dotA, dotB);
            }
        }

        void EnableLinkTarget()
        {
            if (dir.enabled == false)
            {
                dir.enabled = true;
            }
        }

        void DisableLinkTarget()
        {
            SetLineInvisible();

            dir.enabled = false;
        }

        /// <summary>
        /// One scratch rectangle shared by all slots; every field is set before it is assigned, so
        /// no value carries over between slots.
        /// </summary>
        static Rect lineRect = new Rect();
        /// <summary>
        /// Ends closer than 45 units hide the line. Otherwise the line's width is the rounded
        /// distance minus 44 and its UV width is distance / 12; for example, 165 units give width
        /// 121 and UV width 13.75. The arrow is rotated from up to the flattened direction.
        /// </summary>
        void UpdateIndicateTarget(Vector3 startPos, Vector3 endPos)
        {
            Vector3 direction = endPos - startPos;
            direction.z = 0;
            float magnitude = direction.magnitude;

            if(magnitude < 45f)
            {
                SetLineInvisible();
                return;
            }

            if(line != null)
            {
                line.alpha = 1;

                lineRect.xMin = line.uvRect.xMin;
                lineRect.yMin = line.uvRect.yMin;
                lineRect.width = magnitude * invWidth;
                lineRect.height = line.uvRect.height;

                line.uvRect = lineRect;

                line.SetDimensions(Mathf.RoundToInt(direction.magnitude) - 44, line.height);
            }

            if(dir != null)
            {
                direction.Normalize();

                Quaternion rot = Quaternion.FromToRotation(Vector3.up, direction);

                Vector3 eulerAngles = rot.eulerAngles;

                dir.cachedTransform.localRotation = rot;
            }            
        }

        /// <summary>
        /// Highlight and arrow turn on only for the slot whose actor equals target, and a null
        /// target turns them off in every slot. The icon may be enabled here but is never disabled.
        /// The spine anchor is cleared first, so a stale transform is not reused when the actor has
        /// no anchor.
        /// </summary>
        public void TargetChanged(ZennoNo.ActorInfo target)
        {
            targetSpineTrans = null;

            bool active = (target != null && actorInfo == target);
            highlight.enabled = active;
            dir.enabled = active;
            if(!icon.enabled )
            {
                if(active)
                {
                    icon.enabled = active;
                }
            }

            if(!active)
            {
                SetLineInvisible();
            }

            if(actorInfo == null || actorInfo.behavior == null)
            {
                return;
            }

            Transform spine = actorInfo.behavior.actorMovement.ActorEff.GetAnchor("e_spine[pos]");

            if(spine != null)
            {
                targetSpineTrans = spine;
            }
        }

        public bool UpdateVis()
        {
            return CanbeSelect();
        }

        /// <summary>
        /// Every check must pass: a valid, living controlled actor, and a valid bound enemy that
        /// allows selection and passes the common skill filter. Their distance value must also be
        /// below the picker's visual range.
        /// </summary>
        public bool CanbeSelect()
        {
            BattleActor ctrler = BattleUitls.GetOwnerControlledActor();
            if (ctrler == null || ctrler.IsInvalid)
            {
                return false;
            }

            if (ctrler.actorInfo.IsDead())
            {
                return false;
            }

            if(actorInfo == null || actorInfo.battleActor == null || actorInfo.battleActor.IsInvalid)
            {
                return false;
            }

            if(!actorInfo.battleActor.CanBeSelect(null))
            {
                return false;
            }

            if(!ZennoNo.SkillSelector.commonFilter(actorInfo, false))
            {
                return false;
            }

            if ((actorInfo.Position - ctrler.actorInfo.Position).magnitudeD4 >= BattleActorPicker.visualRange)
            {
                return false;
            }

            return true;
        }

        private void HeadTextureLoadFinish(Texture texture)
        {
            if (icon != null)
            {
                icon.mainTexture = texture;
            }
        }

        private void HeadMatLoadFinish(Material mat)
        {
            if (icon != null)
            {
                icon.material = mat;
            }
        }
    }
}
