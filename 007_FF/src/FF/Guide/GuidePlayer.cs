/*
 * Base class for one guide: a fixed sequence of GuideStep types whose progress is stored in
 * Contexts.World under the player's type name and each step's type name. Init creates and
 * initialises one step per type in order, Deinit returns their controls, and TickStep forwards the
 * host's turn-on flag to every step. A step can show only when the guide is active, its own ID is
 * not recorded done and the step before it is recorded done.
 */
using System;
using System.Collections.Generic;
using UI.Asset;
using UnityEngine;

namespace FF.Guide
{
    public abstract class GuidePlayer
    {
        private GuideHost                   _host;
        public List<GuideStep>              _steps;

        internal abstract Type[] GetStepTypes();
        protected abstract bool  IsPlayerReady();
        protected abstract bool  IsPlayerFinished();

        internal string GetTutorialID()
        {
            // The key is the concrete type name, for example WorldMapGuide, so renaming a subclass
            // changes which stored progress it reads.
            return this.GetType().Name;
        }

        protected int StepCount
        {
            get
            {
                return this.GetStepTypes().Length;
            }
        }

        internal IGuideViewContext GuideViewContext { get; private set; }

        internal GuidePlayer()
        {
        }

        internal void Init(GuideHost host, Transform ctrlParent)
        {
            this._host = host;
            this._steps = new List<GuideStep>();
            
            
            foreach( var stepType in this.GetStepTypes() )
            {
                var step = ( GuideStep )Activator.CreateInstance( stepType );
                step.Init( this, ctrlParent );
                this._steps.Add( step );
            }
            
            // This is set after the steps exist; steps read it lazily through ViewCtx, not during
            // their Init.
            GuideViewContext = host;
        }

        internal void Deinit()
        {
            foreach( var step in this._steps )
            {
                step.Deinit();
            }

            this._steps.Clear();
        }

        internal virtual bool IsGuideActive()
        {
            if (Contexts.World.IsTutoGuideFinished(this.GetTutorialID()))
            {
                return false;
            }
            
            // 가튀투 플레이어 조건이 만족하지 않는다면 비활성화
            if (!this.IsPlayerReady())
            {
                return false;
            }
            return true;
        }

        internal bool IsShowingAnyStep()
        {
            foreach( var step in this._steps )
            {
                if( step.IsShowing )
                    return true;
            }

            return false;
        }

        internal bool IsPrevStepDone( GuideStep step )
        {
            var myIdx = this._steps.IndexOf( step );
            // 내가가 존재하지 않으면 이전 스텝들이 완료 되었다고 판단.
            if (myIdx == -1)
            {
                return true;
            }
            
            // 지금까지 진행됬다면 이전 스텝은 완료된 것이다.
            // 이전 스텝이 없으면 항상 완료된 상태로 반환한다.
            return ( myIdx <= 0 || Contexts.World.IsTutoGuideStepDone( this.GetTutorialID(), this._steps[myIdx-1].GetStepID() ) );
        }

        internal virtual bool IsGuideFinished()
        {
            if (Contexts.World.IsTutoGuideFinished(this.GetTutorialID()))
            {
                return true;
            }

            if (this.IsPlayerFinished())
            {
                return true;
            }
            return false;
        }

        internal virtual void TickStep(bool tryTurnOn)
        {
            foreach( var step in this._steps )
                step.TickStep( tryTurnOn );
        }
        
        public override string ToString()
        {
            // Gives, for example, WorldMapGuide.WorldMapGuide, since the tutorial ID is also the
            // type name.
            return this.GetType().Name + "." + this.GetTutorialID();
        }
    }
}
