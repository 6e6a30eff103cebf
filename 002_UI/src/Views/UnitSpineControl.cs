/*
 * Drives one unit's Animator from story commands through named triggers, bools and an integer.
 * Each start method clears its matching stop trigger before setting its start trigger, so a
 * pending stop left over from before is discarded. Stop methods only set the stop trigger. Attack,
 * Skill1 and the two act methods first call PreResetState to end tired, stun and movement.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views
{
    [DisallowMultipleComponent]
    public class UnitSpineControl : MonoBehaviour
    {
        public List<string> ControlTags;

        public Animator Animator;

        private void Awake()
        {
            // Silences Animator warnings, such as those for a parameter named below that its
            // controller lacks.
            if (Animator)
                Animator.logWarnings = false;
        }

        private void PreResetState()
        {
            // Ends tired, stun and movement so an action starts from a neutral pose; smile and
            // angry are left as they are.
            Animator.SetTrigger("stop_tired");
            Animator.SetTrigger("stop_stun");
            Animator.SetBool("moving", false);
        }

        public void StartMoving(int running)
        {
            // Only 1 selects running; 0 or any other value means walking.
            Animator.SetBool("running", running == 1);
            Animator.SetBool("moving", true);
        }

        public void StopMoving()
        {
            Animator.SetBool("moving", false);
        }

        public void StartTired()
        {
            Animator.ResetTrigger("stop_tired");
            Animator.SetTrigger("tired");
        }

        public void StopTired()
        {
            Animator.SetTrigger("stop_tired");
        }

        public void StartStun()
        {
            Animator.ResetTrigger("stop_stun");
            Animator.SetTrigger("stun");
        }

        public void StopStun()
        {
            Animator.SetTrigger("stop_stun");
        }

        public void StartSmile()
        {
            Animator.ResetTrigger("stop_smile");
            Animator.SetTrigger("smile");
        }

        public void StopSmile()
        {
            Animator.SetTrigger("stop_smile");
        }

        public void StartAngry()
        {
            Animator.ResetTrigger("stop_angry");
            Animator.SetTrigger("angry");
        }

        public void StopAngry()
        {
            Animator.SetTrigger("stop_angry");
        }

        public void Attack()
        {
            PreResetState();
            Animator.ResetTrigger("stop_attack");
            // Always selects attack type 0 before firing the trigger.
            Animator.SetInteger("attack_type", 0);
            Animator.SetTrigger("attack");
        }

        public void StopAttack()
        {
            Animator.SetTrigger("stop_attack");
        }

        public void Skill1()
        {
            PreResetState();
            Animator.SetTrigger("SKILL_skill_1");
        }

        public void ActCheer()
        {
            PreResetState();
            Animator.SetTrigger("ACT_cheer");
        }
        
        public void ActTeleport()
        {
            PreResetState();
            Animator.SetTrigger("ACT_teleport");
        }
    }
}
