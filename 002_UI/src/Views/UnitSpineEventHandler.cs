/*
 * Relays named, parameterless calls to per-event callback chains, so other code can react to unit
 * animation events without this component knowing what those reactions are. A dictionary keyed by
 * GameEnums.UnitSpineEvent holds one multicast delegate per event. Awake seeds it with an empty
 * delegate for every value in GameConsts.UnitSpineEventCache. AddEventHandler appends callbacks to
 * a key's chain, and each SE_ method looks up its fixed key and invokes that chain.
 * ResetAllEventHandlers replaces the whole dictionary, so it drops every callback added before it.
 * The dictionary must exist before any AddEventHandler or SE_ call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Views
{
    /// <summary>
    /// Each public SE_ method takes no arguments, returns nothing and reaches exactly one handler
    /// chain. Most SE_ methods share their name with the enum member they look up. SE_ZoomIN,
    /// SE_ZoomOut and the two SE_Shirley_ methods do not, so search by key as well as by method
    /// name. Callbacks are attached by key, not by method, so a handler registered under a key runs
    /// whenever the method that forwards to that key is called.
    /// </summary>
    public class UnitSpineEventHandler : MonoBehaviour
    {
        /// <summary>
        /// Every callback must match this signature: no parameters and no return value. Handlers
        /// are told nothing about which unit or moment fired them, so anything they need must be
        /// captured when the handler is created.
        /// </summary>
        public delegate void SpineEventHandlerFunc();

        /// <summary>
        /// Holds one multicast delegate per event key. After ResetAllEventHandlers, each key from
        /// the cache maps to a chain that starts with an empty lambda, so Invoke never meets a null
        /// entry for a seeded key. Keys absent from the cache have no entry at all, and both
        /// AddEventHandler and the matching SE_ method throw KeyNotFoundException for them. The
        /// field stays null until Awake or an explicit reset runs.
        /// </summary>
        private Dictionary<GameEnums.UnitSpineEvent, SpineEventHandlerFunc> _eventHandlers;

        /// <summary>
        /// Unity calls Awake once, when the component's object first becomes active. Until then the
        /// dictionary is null, so a handler added earlier, for instance on an object that has never
        /// been active, would throw NullReferenceException on the first add or forward.
        /// </summary>
        void Awake()
        {
            ResetAllEventHandlers();
        }

        #region 事件轉接函式
        /// <summary>
        /// Appends the callback to the end of the key's chain through delegate combination, so
        /// several handlers can share one event and run in the order they were added. Adding the
        /// same delegate twice makes it run twice per event. There is no matching remove; the only
        /// way to detach is ResetAllEventHandlers, which clears every key. Passing null leaves the
        /// chain unchanged, because combining a delegate with null returns the original.
        /// </summary>
        public void AddEventHandler(GameEnums.UnitSpineEvent unitSpineEvent, SpineEventHandlerFunc spineEventHandler)
        {
            // The compound assignment reads the existing entry first, so the key must already be
            // present. A key that ResetAllEventHandlers did not seed throws KeyNotFoundException
            // instead of creating a new entry. Example: add A then B under SE_Die, and the chain
            // becomes empty lambda, A, B.
            _eventHandlers[unitSpineEvent] += spineEventHandler;
        }

        /// <summary>
        /// Discards every registered callback by building a fresh dictionary, then seeds each
        /// cached event with a no-op chain. Because it swaps the dictionary instead of editing
        /// entries, handlers on all keys are gone at once. Example: after adding A under SE_Appear
        /// and calling this, SE_Appear runs only the empty lambda. Anything that must keep reacting
        /// has to be added again afterwards.
        /// </summary>
        public void ResetAllEventHandlers()
        {
            _eventHandlers = new Dictionary<GameEnums.UnitSpineEvent, SpineEventHandlerFunc>();
            // Each cached value is cast to the enum and mapped to an empty lambda, giving every
            // chain a non-null starting delegate for both += and Invoke. Assignment through the
            // indexer overwrites, so a value that appears twice in the cache does no harm. An enum
            // member missing from the cache gets no entry, and its SE_ method throws when called.
            foreach (var spineEvent in GameConsts.UnitSpineEventCache.Values)
                _eventHandlers[(GameEnums.UnitSpineEvent)spineEvent] = () => { };
        }

        /// <summary>
        /// SE_Appear and every method after it follow the same pattern: look up one fixed key and
        /// invoke its chain synchronously on the caller's thread. Callbacks run in registration
        /// order after the seeded empty lambda. If one throws, the rest of that chain is skipped
        /// and the exception leaves this method. With no handlers added, the call does nothing
        /// visible.
        /// </summary>
        public void SE_Appear()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Appear].Invoke();
        }

        /// <summary>
        /// Example: with handlers X and Y added under SE_Die, this call runs the empty lambda, then
        /// X, then Y. After ResetAllEventHandlers it runs only the empty lambda until new handlers
        /// are added.
        /// </summary>
        public void SE_Die()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Die].Invoke();
        }

        /// <summary>
        /// The fade-in and fade-out forwarders use separate keys, so a handler meant for both has
        /// to be added twice, once under each key.
        /// </summary>
        public void SE_ShadowFadeIn()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_ShadowFadeIn].Invoke();
        }

        public void SE_ShadowFadeOut()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_ShadowFadeOut].Invoke();
        }

        /// <summary>
        /// SE_NormalAtkBegin and SE_NormalAtkBegin_2 are distinct keys; a handler added under one
        /// is not run by the other.
        /// </summary>
        public void SE_NormalAtkBegin()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_NormalAtkBegin].Invoke();
        }

        public void SE_NormalAtkBegin_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_NormalAtkBegin_2].Invoke();
        }

        /// <summary>
        /// The melee-hit, throw and ready forwarders each read only their own key, so which chain
        /// fires depends entirely on which method the caller invokes.
        /// </summary>
        public void SE_NormalAtkMeleeHit()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_NormalAtkMeleeHit].Invoke();
        }

        public void SE_NormalAtkThrow()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_NormalAtkThrow].Invoke();
        }

        public void SE_NormalAtkReady()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_NormalAtkReady].Invoke();
        }

        /// <summary>
        /// The SE_Skill forwarders mirror the normal-attack set but use their own keys, so handlers
        /// added under SE_NormalAtkMeleeHit do not run from SE_SkillMeleeHit.
        /// </summary>
        public void SE_SkillBegin()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_SkillBegin].Invoke();
        }

        public void SE_SkillTrigger()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_SkillTrigger].Invoke();
        }

        public void SE_SkillMeleeHit()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_SkillMeleeHit].Invoke();
        }

        public void SE_SkillThrow()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_SkillThrow].Invoke();
        }

        /// <summary>
        /// The method name and the key differ here: SE_ZoomIN invokes the chain stored under
        /// SE_FocusOn, so handlers must be added with that key.
        /// </summary>
        public void SE_ZoomIN()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_FocusOn].Invoke();
        }

        /// <summary>
        /// Likewise, SE_ZoomOut runs the SE_FocusOff chain, and its handlers are registered under
        /// SE_FocusOff.
        /// </summary>
        public void SE_ZoomOut()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_FocusOff].Invoke();
        }

        /// <summary>
        /// Only the key SE_DashBegin is read. If the cache lacked it at the last reset, this call
        /// throws KeyNotFoundException instead of doing nothing.
        /// </summary>
        public void SE_DashBegin()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_DashBegin].Invoke();
        }

        /// <summary>
        /// This is another name mismatch: the method invokes the chain for t_skill_attack_7, not a
        /// key carrying its own name.
        /// </summary>
        public void SE_Shirley_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.t_skill_attack_7].Invoke();
        }

        /// <summary>
        /// Paired with the method above, this one reads t_skill_attack_8; the two chains are
        /// independent.
        /// </summary>
        public void SE_Shirley_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.t_skill_attack_8].Invoke();
        }

        /// <summary>
        /// The SE_Helena_ forwarders start here. One more, SE_Helena_SkillAtkEff2, appears much
        /// later in the class and uses its own key.
        /// </summary>
        public void SE_Helena_AtkStart()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Helena_AtkStart].Invoke();
        }

        public void SE_Helena_SkillAtkEmit()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Helena_SkillAtkEmit].Invoke();
        }

        public void SE_Helena_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Helena_NormalAtkEff1].Invoke();
        }

        public void SE_Helena_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Helena_SkillAtkEff1].Invoke();
        }

        /// <summary>
        /// Fire1 and Fire2, for normal attacks and for skills, make four separate keys, so a
        /// handler meant for every shot has to be added under each of them.
        /// </summary>
        public void SE_Orgel_NormalAtkFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Orgel_NormalAtkFire1].Invoke();
        }

        public void SE_Orgel_NormalAtkFire2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Orgel_NormalAtkFire2].Invoke();
        }

        public void SE_Orgel_SkillFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Orgel_SkillFire1].Invoke();
        }

        public void SE_Orgel_SkillFire2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Orgel_SkillFire2].Invoke();
        }

        /// <summary>
        /// Each SE_Salvador_ method depends on its key having been in the cache at the last reset;
        /// otherwise the call throws rather than being ignored.
        /// </summary>
        public void SE_Salvador_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Salvador_NormalAtkEff1].Invoke();
        }

        public void SE_Salvador_NormalAtkBack()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Salvador_NormalAtkBack].Invoke();
        }

        public void SE_Salvador_SkillAtkMove()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Salvador_SkillAtkMove].Invoke();
        }

        public void SE_Salvador_ReturnSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Salvador_ReturnSound].Invoke();
        }

        /// <summary>
        /// The SE_D9_ effect forwarders start here, one key per method. Calling them out of order
        /// simply runs the chains in the order called, since nothing here tracks sequence.
        /// </summary>
        public void SE_D9_DigInEffect()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_DigInEffect].Invoke();
        }

        public void SE_D9_DigOutEffect()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_DigOutEffect].Invoke();
        }

        public void SE_D9_DigOutEffect_Normal()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_DigOutEffect_Normal].Invoke();
        }

        public void SE_D9_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_NormalAtkEff1].Invoke();
        }

        public void SE_D9_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_NormalAtkEff2].Invoke();
        }

        public void SE_D9_NormalAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_NormalAtkEff3].Invoke();
        }

        /// <summary>
        /// SE_D9_SkillAtkEff1 through SE_D9_SkillAtkEff9 are nine separate keys. Handler order
        /// inside each chain follows the order of AddEventHandler calls for that key only.
        /// </summary>
        public void SE_D9_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff1].Invoke();
        }

        public void SE_D9_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff2].Invoke();
        }

        public void SE_D9_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff3].Invoke();
        }

        public void SE_D9_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff4].Invoke();
        }

        public void SE_D9_SkillAtkEff5()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff5].Invoke();
        }

        public void SE_D9_SkillAtkEff6()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff6].Invoke();
        }

        public void SE_D9_SkillAtkEff7()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff7].Invoke();
        }

        public void SE_D9_SkillAtkEff8()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff8].Invoke();
        }

        public void SE_D9_SkillAtkEff9()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillAtkEff9].Invoke();
        }

        /// <summary>
        /// The SE_D9_ sound forwarders use the same dictionary as the effect forwarders, so a reset
        /// clears both groups together.
        /// </summary>
        public void SE_D9_DigInSoundNormal()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_DigInSoundNormal].Invoke();
        }

        public void SE_D9_DigInSoundSkill()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_DigInSoundSkill].Invoke();
        }

        public void SE_D9_NormalAtkSound1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_NormalAtkSound1].Invoke();
        }

        public void SE_D9_NormalAtkSound2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_NormalAtkSound2].Invoke();
        }

        public void SE_D9_SkillKickSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillKickSound].Invoke();
        }

        public void SE_D9_SkillLongStabSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillLongStabSound].Invoke();
        }

        public void SE_D9_SkillStabSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillStabSound].Invoke();
        }

        public void SE_D9_SkillLastSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_SkillLastSound].Invoke();
        }

        public void SE_D9_DigOutSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_D9_DigOutSound].Invoke();
        }

        /// <summary>
        /// The SE_Erika_ forwarders begin here. SE_Erika_SkillAtkEff3_1 at the end of the group
        /// shares no key with SE_Erika_SkillAtkEff.
        /// </summary>
        public void SE_Erika_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_NormalAtkEff].Invoke();
        }

        public void SE_Erika_SkillAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_SkillAtkEff].Invoke();
        }

        public void SE_Erika_SkillBack()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_SkillBack].Invoke();
        }

        public void SE_Erika_SkillReady()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_SkillReady].Invoke();
        }

        public void SE_Erika_Jump()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_Jump].Invoke();
        }

        public void SE_Erika_Back()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_Back].Invoke();
        }

        public void SE_Erika_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Erika_SkillAtkEff3_1].Invoke();
        }

        /// <summary>
        /// The SE_Carmelita_ methods are spread through the class, and each numbered variant, such
        /// as SE_Carmelita_SkillAtkEff2_1 or SE_Carmelita_SkillAtkEff4, has its own chain.
        /// </summary>
        public void SE_Carmelita_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_NormalAtkEff].Invoke();
        }

        public void SE_Carmelita_NormalAtkHeal()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_NormalAtkHeal].Invoke();
        }

        public void SE_Carmelita_NormalAtkReturn()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_NormalAtkReturn].Invoke();
        }

        /// <summary>
        /// The method and the key both use the spelling SE_Carmelta_SkillAtk, so handlers must be
        /// added with that exact enum member.
        /// </summary>
        public void SE_Carmelta_SkillAtk()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelta_SkillAtk].Invoke();
        }

        /// <summary>
        /// The aim, effect and aim-finished forwarders of SE_Cling_ are independent, and nothing
        /// here requires one to be called before another.
        /// </summary>
        public void SE_Cling_SkillAtkAim()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Cling_SkillAtkAim].Invoke();
        }

        public void SE_Cling_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Cling_SkillAtkEff1].Invoke();
        }

        public void SE_Cling_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Cling_SkillAtkEff2].Invoke();
        }

        public void SE_Cling_SkillAimFinished()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Cling_SkillAimFinished].Invoke();
        }

        /// <summary>
        /// The pickup and effect keys for SE_Heidi_ are separate, so a handler on one runs only
        /// when its own method is called.
        /// </summary>
        public void SE_Heidi_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Heidi_SkillAtkEff1].Invoke();
        }

        public void SE_Heidi_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Heidi_SkillAtkEff2].Invoke();
        }

        public void SE_Heidi_NormalAtkPickup()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Heidi_NormalAtkPickup].Invoke();
        }

        public void SE_Heidi_SkillPickup()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Heidi_SkillPickup].Invoke();
        }

        /// <summary>
        /// Seven SE_Beatrice_ keys follow. Calling a method runs only the handlers on its own key,
        /// even when the names suggest a related phase.
        /// </summary>
        public void SE_Beatrice_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_NormalAtkEff].Invoke();
        }

        public void SE_Beatrice_SkillLastHitEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_SkillLastHitEff].Invoke();
        }

        public void SE_Beatrice_NormalAtkBegin()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_NormalAtkBegin].Invoke();
        }

        public void SE_Beatrice_NormalAtkRetrive()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_NormalAtkRetrive].Invoke();
        }

        public void SE_Beatrice_SkillReady()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_SkillReady].Invoke();
        }

        public void SE_Beatrice_SkillPull()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_SkillPull].Invoke();
        }

        public void SE_Beatrice_SkillSpin()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Beatrice_SkillSpin].Invoke();
        }

        /// <summary>
        /// SE_Smire_Cleanup and the other SE_Smire_ forwarders here are separate from
        /// SE_Smire_SkillAtkEff2_1, which is defined further down.
        /// </summary>
        public void SE_Smire_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Smire_NormalAtkEff].Invoke();
        }

        public void SE_Smire_SkillAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Smire_SkillAtkEff].Invoke();
        }

        public void SE_Smire_Sheathing()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Smire_Sheathing].Invoke();
        }

        public void SE_Smire_Return()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Smire_Return].Invoke();
        }

        public void SE_Smire_Cleanup()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Smire_Cleanup].Invoke();
        }

        /// <summary>
        /// The SE_Leonidas_ skill effects use keys numbered 1 to 3, each with its own chain of
        /// handlers.
        /// </summary>
        public void SE_Leonidas_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Leonidas_NormalAtkEff].Invoke();
        }

        public void SE_Leonidas_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Leonidas_SkillAtkEff1].Invoke();
        }

        public void SE_Leonidas_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Leonidas_SkillAtkEff2].Invoke();
        }

        public void SE_Leonidas_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Leonidas_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// SE_KingOni_SkillAtkEff has no number and is a different key from the numbered
        /// SE_KingOni_SkillAtkEff2_1 to 3_2 defined later.
        /// </summary>
        public void SE_KingOni_SkillAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingOni_SkillAtkEff].Invoke();
        }

        /// <summary>
        /// Likewise, SE_BigBird_SkillAtkEff differs from SE_BigBird_SkillAtkEff1 and
        /// SE_BigBird_SkillAtkEff2 further on; handlers on one are not run by the others.
        /// </summary>
        public void SE_BigBird_SkillAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_BigBird_SkillAtkEff].Invoke();
        }

        /// <summary>
        /// The three SE_Nkaho_Transform forwarders read separate keys, so a handler registered
        /// under Transform1 runs only when that method is called.
        /// </summary>
        public void SE_Nkaho_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_NormalAtkEff].Invoke();
        }

        public void SE_Nkaho_Transform1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_Transform1].Invoke();
        }

        public void SE_Nkaho_Transform2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_Transform2].Invoke();
        }

        public void SE_Nkaho_Transform3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_Transform3].Invoke();
        }

        public void SE_Nkaho_PetDisappear()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_PetDisappear].Invoke();
        }

        public void SE_Nkaho_ReadyToPoke()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_ReadyToPoke].Invoke();
        }

        public void SE_Nkaho_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_SkillAtkEff2].Invoke();
        }

        public void SE_Nkaho_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Nkaho_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// The SE_Grab_, SE_Fire_ and SE_Spore_ forwarders each hold a single key and behave like
        /// the others, throwing only if their key was not seeded.
        /// </summary>
        public void SE_Grab_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Grab_NormalAtkEff].Invoke();
        }

        public void SE_Fire_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Fire_NormalAtkEff].Invoke();
        }

        public void SE_Spore_NormalAtkEff()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Spore_NormalAtkEff].Invoke();
        }

        /// <summary>
        /// The SE_Carter_ normal-attack effects and skill fires make six keys, numbered 1 to 3 in
        /// each set.
        /// </summary>
        public void SE_Carter_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carter_NormalAtkEff1].Invoke();
        }

        public void SE_Carter_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carter_NormalAtkEff2].Invoke();
        }

        public void SE_Carter_NormalAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carter_NormalAtkEff3].Invoke();
        }

        public void SE_Carter_SkillFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carter_SkillFire1].Invoke();
        }

        public void SE_Carter_SkillFire2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carter_SkillFire2].Invoke();
        }

        public void SE_Carter_SkillFire3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carter_SkillFire3].Invoke();
        }

        /// <summary>
        /// The SE_King_Lang_ group has four normal-attack keys, four skill keys and
        /// SE_King_Lang_BeginRun, all independent chains.
        /// </summary>
        public void SE_King_Lang_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_NormalAtkEff1].Invoke();
        }

        public void SE_King_Lang_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_NormalAtkEff2].Invoke();
        }

        public void SE_King_Lang_NormalAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_NormalAtkEff3].Invoke();
        }

        public void SE_King_Lang_NormalAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_NormalAtkEff4].Invoke();
        }

        public void SE_King_Lang_SkillEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_SkillEff1].Invoke();
        }

        public void SE_King_Lang_SkillEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_SkillEff2].Invoke();
        }

        public void SE_King_Lang_SkillEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_SkillEff3].Invoke();
        }

        public void SE_King_Lang_SkillEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_SkillEff4].Invoke();
        }

        public void SE_King_Lang_BeginRun()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_King_Lang_BeginRun].Invoke();
        }

        /// <summary>
        /// The SE_morihwa_ names start in lower case, and the enum members match that spelling
        /// exactly.
        /// </summary>
        public void SE_morihwa_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_morihwa_NormalAtkEff1].Invoke();
        }

        public void SE_morihwa_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_morihwa_NormalAtkEff2].Invoke();
        }

        public void SE_morihwa_SkillEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_morihwa_SkillEff1].Invoke();
        }

        public void SE_morihwa_SkillEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_morihwa_SkillEff2].Invoke();
        }

        public void SE_morihwa_SkillEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_morihwa_SkillEff3].Invoke();
        }

        /// <summary>
        /// SE_SkillThrow2 is a separate key from SE_SkillThrow; a handler added under one is not
        /// run by the other.
        /// </summary>
        public void SE_SkillThrow2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_SkillThrow2].Invoke();
        }

        /// <summary>
        /// The SE_shi_yan_ forwarders keep the underscores of their enum members, and their effect
        /// and fire keys are distinct.
        /// </summary>
        public void SE_shi_yan_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shi_yan_NormalAtkEff1].Invoke();
        }

        public void SE_shi_yan_NormalAtkFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shi_yan_NormalAtkFire1].Invoke();
        }

        public void SE_shi_yan_NormalAtkFire2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shi_yan_NormalAtkFire2].Invoke();
        }

        public void SE_shi_yan_SkillEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shi_yan_SkillEff1].Invoke();
        }

        /// <summary>
        /// The SE_OJ_ normal and skill forwarders each read one key, giving four chains.
        /// </summary>
        public void SE_OJ_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_OJ_NormalAtkEff1].Invoke();
        }

        public void SE_OJ_NormalAtkFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_OJ_NormalAtkFire1].Invoke();
        }

        public void SE_OJ_SkillEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_OJ_SkillEff1].Invoke();
        }

        public void SE_OJ_SkillAtkFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_OJ_SkillAtkFire1].Invoke();
        }

        /// <summary>
        /// Three skill-fire keys and two sound keys make up the SE_Ingels_ set; each sound
        /// forwarder runs its own chain, not the fire ones.
        /// </summary>
        public void SE_Ingels_SkillAtkFire1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ingels_SkillAtkFire1].Invoke();
        }

        public void SE_Ingels_SkillAtkFire2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ingels_SkillAtkFire2].Invoke();
        }

        public void SE_Ingels_SkillAtkFire3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ingels_SkillAtkFire3].Invoke();
        }

        public void SE_Ingels_NormalAtkSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ingels_NormalAtkSound].Invoke();
        }

        public void SE_Ingels_AtkReadySound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ingels_AtkReadySound].Invoke();
        }

        /// <summary>
        /// The SE_shadow_ forwarders here use single numbers. The later SE_shadow_SkillAtkEff1_1
        /// and similar two-part names are separate keys.
        /// </summary>
        public void SE_shadow_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_NormalAtkEff1].Invoke();
        }

        public void SE_shadow_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff1].Invoke();
        }

        public void SE_shadow_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff2].Invoke();
        }

        public void SE_shadow_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff3].Invoke();
        }

        public void SE_shadow_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff4].Invoke();
        }

        /// <summary>
        /// The _B suffix is part of the key name; this class reads no SE_shadow_SkillAtkSound_A
        /// key.
        /// </summary>
        public void SE_shadow_SkillAtkSound_B()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkSound_B].Invoke();
        }

        /// <summary>
        /// The SE_dope_ normal-attack effects use numbers 1 to 3, and the skill effects that follow
        /// repeat those numbers with the suffixes _A, _B and _C.
        /// </summary>
        public void SE_dope_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_NormalAtkEff1].Invoke();
        }

        public void SE_dope_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_NormalAtkEff2].Invoke();
        }

        public void SE_dope_NormalAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_NormalAtkEff3].Invoke();
        }

        /// <summary>
        /// With suffix _A, SE_dope_SkillAtkEff1_A, 2_A and 3_A are three of nine skill-effect keys;
        /// each suffix-and-number pair is its own chain.
        /// </summary>
        public void SE_dope_SkillAtkEff1_A()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff1_A].Invoke();
        }

        public void SE_dope_SkillAtkEff2_A()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff2_A].Invoke();
        }

        public void SE_dope_SkillAtkEff3_A()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff3_A].Invoke();
        }

        /// <summary>
        /// The _B set mirrors _A with different keys, so handlers added for _A never run here.
        /// </summary>
        public void SE_dope_SkillAtkEff1_B()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff1_B].Invoke();
        }

        public void SE_dope_SkillAtkEff2_B()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff2_B].Invoke();
        }

        public void SE_dope_SkillAtkEff3_B()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff3_B].Invoke();
        }

        /// <summary>
        /// The _C set completes the three variants. A handler meant for all of them must be added
        /// nine times, once per key.
        /// </summary>
        public void SE_dope_SkillAtkEff1_C()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff1_C].Invoke();
        }

        public void SE_dope_SkillAtkEff2_C()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff2_C].Invoke();
        }

        public void SE_dope_SkillAtkEff3_C()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillAtkEff3_C].Invoke();
        }

        /// <summary>
        /// SE_dope_SkillDrawSound stands alone, and the three triggers that follow carry the same
        /// _A, _B and _C suffixes as the effects.
        /// </summary>
        public void SE_dope_SkillDrawSound()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillDrawSound].Invoke();
        }

        /// <summary>
        /// Trigger keys are separate from the effect keys with the same suffix, so
        /// SE_dope_SkillTrigger_A does not run handlers registered under SE_dope_SkillAtkEff1_A.
        /// </summary>
        public void SE_dope_SkillTrigger_A()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillTrigger_A].Invoke();
        }

        public void SE_dope_SkillTrigger_B()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillTrigger_B].Invoke();
        }

        public void SE_dope_SkillTrigger_C()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_dope_SkillTrigger_C].Invoke();
        }

        /// <summary>
        /// The SE_Yusna_ group has two normal-attack effect keys and four skill effect keys.
        /// </summary>
        public void SE_Yusna_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Yusna_NormalAtkEff1].Invoke();
        }

        public void SE_Yusna_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Yusna_NormalAtkEff2].Invoke();
        }

        public void SE_Yusna_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Yusna_SkillAtkEff1].Invoke();
        }

        public void SE_Yusna_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Yusna_SkillAtkEff2].Invoke();
        }

        public void SE_Yusna_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Yusna_SkillAtkEff3].Invoke();
        }

        public void SE_Yusna_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Yusna_SkillAtkEff4].Invoke();
        }

        /// <summary>
        /// SE_Hill_ has two normal-attack and three skill effect keys, each invoked only through
        /// its own method.
        /// </summary>
        public void SE_Hill_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hill_NormalAtkEff1].Invoke();
        }

        public void SE_Hill_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hill_NormalAtkEff2].Invoke();
        }

        public void SE_Hill_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hill_SkillAtkEff1].Invoke();
        }

        public void SE_Hill_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hill_SkillAtkEff2].Invoke();
        }

        public void SE_Hill_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hill_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// The SE_uryu_ forwarders number their skill effects 1 to 4, and no lookup here depends on
        /// the others.
        /// </summary>
        public void SE_uryu_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_uryu_NormalAtkEff1].Invoke();
        }

        public void SE_uryu_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_uryu_NormalAtkEff2].Invoke();
        }

        public void SE_uryu_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_uryu_SkillAtkEff1].Invoke();
        }

        public void SE_uryu_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_uryu_SkillAtkEff2].Invoke();
        }

        public void SE_uryu_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_uryu_SkillAtkEff3].Invoke();
        }

        public void SE_uryu_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_uryu_SkillAtkEff4].Invoke();
        }

        /// <summary>
        /// SE_Marino_ skill effects use two-part numbers, and not every combination exists: after
        /// SE_Marino_SkillAtkEff1, the keys are 1_2, 1_3, 2_2, 2_3, 3_2, 3_3 and 3_4.
        /// </summary>
        public void SE_Marino_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_NormalAtkEff1].Invoke();
        }

        public void SE_Marino_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff1].Invoke();
        }

        public void SE_Marino_SkillAtkEff1_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff1_2].Invoke();
        }

        public void SE_Marino_SkillAtkEff1_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff1_3].Invoke();
        }

        public void SE_Marino_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff2_2].Invoke();
        }

        public void SE_Marino_SkillAtkEff2_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff2_3].Invoke();
        }

        public void SE_Marino_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff3_2].Invoke();
        }

        public void SE_Marino_SkillAtkEff3_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff3_3].Invoke();
        }

        public void SE_Marino_SkillAtkEff3_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Marino_SkillAtkEff3_4].Invoke();
        }

        /// <summary>
        /// SE_kate_ skill effects are likewise sparse: 1_1 to 1_4, then only 2_3 and 3_4.
        /// </summary>
        public void SE_kate_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_NormalAtkEff1].Invoke();
        }

        public void SE_kate_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_NormalAtkEff2].Invoke();
        }

        public void SE_kate_SkillAtkEff1_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_SkillAtkEff1_1].Invoke();
        }

        public void SE_kate_SkillAtkEff1_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_SkillAtkEff1_2].Invoke();
        }

        public void SE_kate_SkillAtkEff1_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_SkillAtkEff1_3].Invoke();
        }

        public void SE_kate_SkillAtkEff1_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_SkillAtkEff1_4].Invoke();
        }

        public void SE_kate_SkillAtkEff2_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_SkillAtkEff2_3].Invoke();
        }

        public void SE_kate_SkillAtkEff3_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_kate_SkillAtkEff3_4].Invoke();
        }

        /// <summary>
        /// SE_Caraway_ and SE_Hannah_ follow the same lookup. SE_Hannah_ has normal-attack effects
        /// 1 and 2 and skill effects 1_2 and 1_3.
        /// </summary>
        public void SE_Caraway_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Caraway_NormalAtkEff1].Invoke();
        }

        public void SE_Caraway_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Caraway_SkillAtkEff1].Invoke();
        }

        public void SE_Hannah_NormalAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hannah_NormalAtkEff1].Invoke();
        }

        public void SE_Hannah_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hannah_NormalAtkEff2].Invoke();
        }

        public void SE_Hannah_SkillAtkEff1_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hannah_SkillAtkEff1_2].Invoke();
        }

        public void SE_Hannah_SkillAtkEff1_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hannah_SkillAtkEff1_3].Invoke();
        }

        /// <summary>
        /// From here the forwarders cover SE_Goblin_, SE_Slime_, SE_Skeleton_, SE_Wolf_ and others,
        /// with one key per method. More groups for the same prefixes appear further down.
        /// </summary>
        public void SE_Goblin_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Goblin_SkillAtkEff2].Invoke();
        }

        public void SE_Slime_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Slime_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// The three SE_Skeleton_SkillAtkEff2_ keys are separate, and SE_Skeleton_SkillAtkEff3 sits
        /// later in the class.
        /// </summary>
        public void SE_Skeleton_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Skeleton_SkillAtkEff2_1].Invoke();
        }

        public void SE_Skeleton_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Skeleton_SkillAtkEff2_2].Invoke();
        }

        public void SE_Skeleton_SkillAtkEff2_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Skeleton_SkillAtkEff2_3].Invoke();
        }

        public void SE_Wolf_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Wolf_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// Two SE_Zombie_SkillAtkEff2_ keys are here; the SkillAtkEff3_ pair appears further down.
        /// </summary>
        public void SE_Zombie_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Zombie_SkillAtkEff2_1].Invoke();
        }

        public void SE_Zombie_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Zombie_SkillAtkEff2_2].Invoke();
        }

        /// <summary>
        /// These SE_Carmelita_SkillAtkEff2_ keys are distinct from SE_Carmelita_NormalAtkEff and
        /// the other Carmelita forwarders defined earlier.
        /// </summary>
        public void SE_Carmelita_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_SkillAtkEff2_1].Invoke();
        }

        public void SE_Carmelita_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_SkillAtkEff2_2].Invoke();
        }

        public void SE_Carmelita_SkillAtkEff2_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_SkillAtkEff2_3].Invoke();
        }

        /// <summary>
        /// This is the only SE_Helena_ forwarder outside the earlier group, and its key is
        /// independent of SE_Helena_SkillAtkEff1.
        /// </summary>
        public void SE_Helena_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Helena_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// SE_Will_o_wisp_SkillAtkEff2 and the later SE_Will_o_wisp_SkillAtkEff3_1 are two separate
        /// chains.
        /// </summary>
        public void SE_Will_o_wisp_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Will_o_wisp_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// The G, S, L and M letters in SE_Human_ names are part of the enum members, so each
        /// letter-and-number combination has its own key.
        /// </summary>
        public void SE_Human_G_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_G_SkillAtkEff2].Invoke();
        }

        public void SE_Human_S_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_S_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// The SE_Book_ pair and the SE_Jack_O_Lantern_ and SE_Dice_ forwarders below behave the
        /// same way, each running the handlers added under its own key.
        /// </summary>
        public void SE_Book_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Book_SkillAtkEff1].Invoke();
        }

        public void SE_Book_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Book_SkillAtkEff2].Invoke();
        }

        public void SE_Will_o_wisp_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Will_o_wisp_SkillAtkEff3_1].Invoke();
        }

        public void SE_Jack_O_Lantern_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Jack_O_Lantern_SkillAtkEff2].Invoke();
        }

        public void SE_Dice_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Dice_SkillAtkEff2].Invoke();
        }

        public void SE_Dice_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Dice_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// This second SE_Smire_ forwarder is independent of SE_Smire_SkillAtkEff and the other
        /// SE_Smire_ keys earlier in the class.
        /// </summary>
        public void SE_Smire_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Smire_SkillAtkEff2_1].Invoke();
        }

        /// <summary>
        /// SE_Human_L_ effects 3 and 4 are here; 2, 2_1, 5, 6_1 and 7_1 are defined further on.
        /// </summary>
        public void SE_Human_L_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff3].Invoke();
        }

        public void SE_Human_L_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff4].Invoke();
        }

        /// <summary>
        /// SE_Ogre_ effects 1 and 2_1 are here; 3_1, 4_1, 5_1 and 6 follow later in the class.
        /// </summary>
        public void SE_Ogre_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ogre_SkillAtkEff1].Invoke();
        }

        public void SE_Ogre_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ogre_SkillAtkEff2_1].Invoke();
        }

        /// <summary>
        /// SE_Golem_ effects 1, 2 and 4 are here, with 6_1 to 6_4 and 5_1 later; this class
        /// forwards no Golem effect numbered 3.
        /// </summary>
        public void SE_Golem_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff1].Invoke();
        }

        public void SE_Golem_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff2].Invoke();
        }

        public void SE_Golem_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff4].Invoke();
        }

        /// <summary>
        /// SE_Giant_ effects 1 and 2 are here; the 3_ and 5_ variants come later.
        /// </summary>
        public void SE_Giant_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff1].Invoke();
        }

        public void SE_Giant_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// SE_KingSlime_SkillAtkEff1 and SE_KingSlime_SkillAtkEff2_2 are the only SE_KingSlime_
        /// keys read by this class.
        /// </summary>
        public void SE_KingSlime_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSlime_SkillAtkEff1].Invoke();
        }

        public void SE_KingSlime_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSlime_SkillAtkEff2_2].Invoke();
        }

        /// <summary>
        /// SE_KingSkull_ effects 2, 3_1 and 3_2 are here, with 4_1 and 4_2 further down.
        /// </summary>
        public void SE_KingSkull_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSkull_SkillAtkEff2].Invoke();
        }

        public void SE_KingSkull_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSkull_SkillAtkEff3_1].Invoke();
        }

        public void SE_KingSkull_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSkull_SkillAtkEff3_2].Invoke();
        }

        /// <summary>
        /// SE_Hades_ has normal-attack effects 2, 3_1 and 3_2; no effect numbered 1 is forwarded.
        /// </summary>
        public void SE_Hades_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hades_NormalAtkEff2].Invoke();
        }

        public void SE_Hades_NormalAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hades_NormalAtkEff3_1].Invoke();
        }

        public void SE_Hades_NormalAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Hades_NormalAtkEff3_2].Invoke();
        }

        /// <summary>
        /// The two SE_ClayDoll_ keys each have their own chain.
        /// </summary>
        public void SE_ClayDoll_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_ClayDoll_SkillAtkEff1].Invoke();
        }

        public void SE_ClayDoll_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_ClayDoll_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// In the SE_Giant_SkillAtkEff3_ series, a handler on SE_Giant_SkillAtkEff1 or 2 does not
        /// run from these methods.
        /// </summary>
        public void SE_Giant_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff3_1].Invoke();
        }

        public void SE_Giant_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff3_2].Invoke();
        }

        public void SE_Giant_SkillAtkEff3_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff3_3].Invoke();
        }

        /// <summary>
        /// These numbered SE_KingOni_ variants are separate from the unnumbered
        /// SE_KingOni_SkillAtkEff defined earlier.
        /// </summary>
        public void SE_KingOni_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingOni_SkillAtkEff2_1].Invoke();
        }

        public void SE_KingOni_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingOni_SkillAtkEff2_2].Invoke();
        }

        public void SE_KingOni_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingOni_SkillAtkEff3_1].Invoke();
        }

        public void SE_KingOni_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingOni_SkillAtkEff3_2].Invoke();
        }

        /// <summary>
        /// SE_BigBird_SkillAtkEff1 and 2 are distinct from the unnumbered SE_BigBird_SkillAtkEff.
        /// </summary>
        public void SE_BigBird_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_BigBird_SkillAtkEff1].Invoke();
        }

        public void SE_BigBird_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_BigBird_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// SE_Mimic_ has a single key.
        /// </summary>
        public void SE_Mimic_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Mimic_SkillAtkEff1].Invoke();
        }

        /// <summary>
        /// The remaining SE_Ogre_ effects are 3_1, 4_1, 5_1 and 6.
        /// </summary>
        public void SE_Ogre_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ogre_SkillAtkEff3_1].Invoke();
        }

        public void SE_Ogre_SkillAtkEff4_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ogre_SkillAtkEff4_1].Invoke();
        }

        public void SE_Ogre_SkillAtkEff5_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ogre_SkillAtkEff5_1].Invoke();
        }

        public void SE_Ogre_SkillAtkEff6()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Ogre_SkillAtkEff6].Invoke();
        }

        /// <summary>
        /// The SE_KingSkull_SkillAtkEff4_ pair completes the SE_KingSkull_ forwarders.
        /// </summary>
        public void SE_KingSkull_SkillAtkEff4_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSkull_SkillAtkEff4_1].Invoke();
        }

        public void SE_KingSkull_SkillAtkEff4_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_KingSkull_SkillAtkEff4_2].Invoke();
        }

        /// <summary>
        /// SE_Slime_SkillAtkEff3 pairs with SE_Slime_SkillAtkEff2 earlier; each reads its own key.
        /// </summary>
        public void SE_Slime_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Slime_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// SE_Mandragora_ has a single key.
        /// </summary>
        public void SE_Mandragora_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Mandragora_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// SE_Human_M_ effects 5_1, 5_2, 3 and 4 are here; 7_ to 10 follow, with 11 and 6 later
        /// still.
        /// </summary>
        public void SE_Human_M_SkillAtkEff5_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff5_1].Invoke();
        }

        public void SE_Human_M_SkillAtkEff5_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff5_2].Invoke();
        }

        public void SE_Human_M_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff3].Invoke();
        }

        public void SE_Human_M_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff4].Invoke();
        }

        public void SE_Human_L_SkillAtkEff5()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff5].Invoke();
        }

        /// <summary>
        /// SE_SkillFire has no unit prefix and, like SE_SkillThrow, reads an unprefixed key that is
        /// separate from every prefixed fire key such as SE_Orgel_SkillFire1.
        /// </summary>
        public void SE_SkillFire()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_SkillFire].Invoke();
        }

        /// <summary>
        /// SE_Human_L_SkillAtkEff2 and 2_1 are different keys; the _1 suffix does not put one in
        /// the other's chain.
        /// </summary>
        public void SE_Human_L_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff2].Invoke();
        }

        public void SE_Human_L_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff2_1].Invoke();
        }

        /// <summary>
        /// The SE_Human_M_ effect series here runs 7_1 to 7_3, 8_1 and 8_2, 9_1 and 9_2, then 10.
        /// </summary>
        public void SE_Human_M_SkillAtkEff7_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff7_1].Invoke();
        }

        public void SE_Human_M_SkillAtkEff7_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff7_2].Invoke();
        }

        public void SE_Human_M_SkillAtkEff7_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff7_3].Invoke();
        }

        public void SE_Human_M_SkillAtkEff8_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff8_1].Invoke();
        }

        public void SE_Human_M_SkillAtkEff8_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff8_2].Invoke();
        }

        public void SE_Human_M_SkillAtkEff9_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff9_1].Invoke();
        }

        public void SE_Human_M_SkillAtkEff9_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff9_2].Invoke();
        }

        public void SE_Human_M_SkillAtkEff10()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff10].Invoke();
        }

        /// <summary>
        /// This is the last SE_Carmelita_ forwarder; effect 4 has its own key, separate from the 2_
        /// series.
        /// </summary>
        public void SE_Carmelita_SkillAtkEff4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Carmelita_SkillAtkEff4].Invoke();
        }

        /// <summary>
        /// SE_Giant_SkillAtkEff5_1 and 5_2 complete the SE_Giant_ forwarders, and no effect
        /// numbered 4 is among them.
        /// </summary>
        public void SE_Giant_SkillAtkEff5_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff5_1].Invoke();
        }

        public void SE_Giant_SkillAtkEff5_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Giant_SkillAtkEff5_2].Invoke();
        }

        /// <summary>
        /// SE_Skeleton_SkillAtkEff3 joins the 2_ series defined earlier.
        /// </summary>
        public void SE_Skeleton_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Skeleton_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// SE_Human_L_SkillAtkEff6_1 is the only effect-6 key for that prefix.
        /// </summary>
        public void SE_Human_L_SkillAtkEff6_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff6_1].Invoke();
        }

        /// <summary>
        /// SE_Zombie_SkillAtkEff3_1 and 3_2 are separate from the 2_ pair earlier.
        /// </summary>
        public void SE_Zombie_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Zombie_SkillAtkEff3_1].Invoke();
        }

        public void SE_Zombie_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Zombie_SkillAtkEff3_2].Invoke();
        }

        /// <summary>
        /// SE_Human_G_SkillAtkEff3 complements SE_Human_G_SkillAtkEff2 defined earlier.
        /// </summary>
        public void SE_Human_G_SkillAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_G_SkillAtkEff3].Invoke();
        }

        /// <summary>
        /// There are four SE_Golem_SkillAtkEff6_ keys, and invoking one runs only its own chain.
        /// </summary>
        public void SE_Golem_SkillAtkEff6_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff6_1].Invoke();
        }

        public void SE_Golem_SkillAtkEff6_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff6_2].Invoke();
        }

        public void SE_Golem_SkillAtkEff6_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff6_3].Invoke();
        }

        public void SE_Golem_SkillAtkEff6_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff6_4].Invoke();
        }

        /// <summary>
        /// SE_Human_L_SkillAtkEff7_1 and SE_Human_M_SkillAtkEff11 below are single keys.
        /// </summary>
        public void SE_Human_L_SkillAtkEff7_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_L_SkillAtkEff7_1].Invoke();
        }

        public void SE_Human_M_SkillAtkEff11()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff11].Invoke();
        }

        /// <summary>
        /// SE_Goblin_SkillAtkEff3_1 and 3_2 follow the earlier SE_Goblin_SkillAtkEff2.
        /// </summary>
        public void SE_Goblin_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Goblin_SkillAtkEff3_1].Invoke();
        }

        public void SE_Goblin_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Goblin_SkillAtkEff3_2].Invoke();
        }

        /// <summary>
        /// SE_Human_M_SkillAtkEff6 appears after effect 11 in the class, but declaration order has
        /// no effect on lookup.
        /// </summary>
        public void SE_Human_M_SkillAtkEff6()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Human_M_SkillAtkEff6].Invoke();
        }

        /// <summary>
        /// SE_Orc_ has two keys.
        /// </summary>
        public void SE_Orc_SkillAtkEff1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Orc_SkillAtkEff1].Invoke();
        }

        public void SE_Orc_SkillAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Orc_SkillAtkEff2].Invoke();
        }

        /// <summary>
        /// SE_Golem_SkillAtkEff5_1 is declared after the 6_ series, which does not matter, because
        /// each method reads only its own key.
        /// </summary>
        public void SE_Golem_SkillAtkEff5_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_Golem_SkillAtkEff5_1].Invoke();
        }

        /// <summary>
        /// More SE_shadow_ forwarders: normal-attack effects 2 and 3 here complement
        /// SE_shadow_NormalAtkEff1 from the earlier group.
        /// </summary>
        public void SE_shadow_NormalAtkEff2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_NormalAtkEff2].Invoke();
        }

        public void SE_shadow_NormalAtkEff3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_NormalAtkEff3].Invoke();
        }

        /// <summary>
        /// The two-part SE_shadow_ skill keys begin here. SE_shadow_SkillAtkEff1_1 is not the same
        /// key as SE_shadow_SkillAtkEff1, so handlers on the single-number key do not run from this
        /// method.
        /// </summary>
        public void SE_shadow_SkillAtkEff1_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff1_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff1_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff1_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff1_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff1_3].Invoke();
        }

        public void SE_shadow_SkillAtkEff2_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff2_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff2_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff2_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff2_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff2_3].Invoke();
        }

        public void SE_shadow_SkillAtkEff2_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff2_4].Invoke();
        }

        /// <summary>
        /// The 3_ series has three keys, while the 2_, 4_ and 5_ series each have four.
        /// </summary>
        public void SE_shadow_SkillAtkEff3_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff3_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff3_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff3_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff3_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff3_3].Invoke();
        }

        public void SE_shadow_SkillAtkEff4_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff4_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff4_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff4_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff4_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff4_3].Invoke();
        }

        public void SE_shadow_SkillAtkEff4_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff4_4].Invoke();
        }

        public void SE_shadow_SkillAtkEff5_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff5_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff5_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff5_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff5_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff5_3].Invoke();
        }

        public void SE_shadow_SkillAtkEff5_4()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff5_4].Invoke();
        }

        /// <summary>
        /// The 6_ and 7_ series have three keys each.
        /// </summary>
        public void SE_shadow_SkillAtkEff6_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff6_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff6_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff6_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff6_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff6_3].Invoke();
        }

        public void SE_shadow_SkillAtkEff7_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff7_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff7_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff7_2].Invoke();
        }

        public void SE_shadow_SkillAtkEff7_3()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff7_3].Invoke();
        }

        /// <summary>
        /// The 8_ pair closes the class. Like every forwarder above, it throws KeyNotFoundException
        /// if ResetAllEventHandlers never seeded its key; otherwise it runs its chain, which may be
        /// only the empty lambda.
        /// </summary>
        public void SE_shadow_SkillAtkEff8_1()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff8_1].Invoke();
        }

        public void SE_shadow_SkillAtkEff8_2()
        {
            _eventHandlers[GameEnums.UnitSpineEvent.SE_shadow_SkillAtkEff8_2].Invoke();
        }
        #endregion
    }
}
