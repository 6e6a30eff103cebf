/*
 * Plays the station's train animation. Four train types map to their train GameObjects, and
 * SetState shows at most one of them. SetState clears all Animator triggers and fires the trigger
 * named after the new state. While ArrivingTrain plays, SetState calls without isForce are
 * ignored. Animation events move Opening to EmptyPlatform, and when the arrival ends they force
 * TrainStopped with the same train still visible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using GameEnums;

namespace UI.Village.TrainStation
{
    public class TrainStationAnimator : MonoBehaviour
    {
        public Animator Animator;
        protected TrainStationAnimatorState _state;

        public GameObject Train_Common;
        public GameObject Train_Express;
        public GameObject Train_Premier;
        public GameObject Train_Support;

        public UnityEvent ArrivingTrainAnimationStartedEvent;
        public UnityEvent ArrivingTrainAnimationFinishedEvent;

        /// <summary>
        /// Filled in Start; SetState called before Start finds no train to show.
        /// </summary>
        Dictionary<ETrainType, GameObject> _trainDic = new Dictionary<ETrainType, GameObject>();

        void Start()
        {
            _trainDic.Add(ETrainType.NORMAL_TRAIN, Train_Common);
            _trainDic.Add(ETrainType.EXPRESS, Train_Express);
            _trainDic.Add(ETrainType.Support, Train_Support);
            // REGION_TRAIN is shown with the Train_Premier object.
            _trainDic.Add(ETrainType.REGION_TRAIN, Train_Premier);

            InactiveAllTrain();
        }

        void InactiveAllTrain()
        {
            foreach (var train in _trainDic)
            {
                train.Value.SetActive(false);
            }
        }
        
        public TrainStationAnimatorState GetState()
        {
            return _state;
        }

        public void SetState(TrainStationAnimatorState state, ETrainType train = ETrainType.NONE, bool isForce = false)
        {
            if (!isForce && _state == TrainStationAnimatorState.ArrivingTrain)
            {
                return;
            }
            
            InactiveAllTrain();

            // NONE, or any type not mapped, leaves all trains hidden.
            if (_trainDic.ContainsKey(train))
            {
                _trainDic[train].SetActive(true);
            }
            
            _state = state;

            // Every trigger is reset first so a pending trigger cannot fire alongside the new one.
            foreach (var parameter in Animator.parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }

            switch (_state)
            {
                case TrainStationAnimatorState.ArrivingTrain:
                    Animator.SetTrigger("ArrivingTrain");
                    break;
                case TrainStationAnimatorState.EmptyPlatform:
                    Animator.SetTrigger("EmptyPlatform");
                    break;
                case TrainStationAnimatorState.Opening:
                    Animator.SetTrigger("Opening");
                    break;
                case TrainStationAnimatorState.TrainStopped:
                    Animator.SetTrigger("TrainStopped");
                    break;
            }
        }

        public void OnOpeningAnimationFinished()
        {
            SetState(TrainStationAnimatorState.EmptyPlatform);
        }

        public void OnArrivingTrainAnimationStartedEvent()
        {
            ArrivingTrainAnimationStartedEvent.Invoke();
        }

        public void OnArrivingTrainAnimationFinishedEvent()
        {
            ETrainType current = ETrainType.NONE;
            // Finds the visible train; if several are active the last one enumerated wins, and if
            // none are active it stays NONE.
            foreach (var train in _trainDic)
            {
                if (train.Value.activeSelf)
                {
                    current = train.Key;
                }
            }
            // isForce is needed because the state is still ArrivingTrain, which would otherwise
            // block this call.
            SetState(TrainStationAnimatorState.TrainStopped, current, true);
            ArrivingTrainAnimationFinishedEvent.Invoke();
        }
    }
}
