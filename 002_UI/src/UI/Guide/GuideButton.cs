/*
 * Button handlers that open probability information popups. Each method asks UIOpener to open a
 * named popup from a UI group, then initializes the popup's component in the callback that
 * receives the created object. The four train handlers share GachaProbabilityPopup and differ only
 * in the ETrainType they pass.
 */
using FF;
using UI.Guide;
using UnityEngine;

namespace UI.Guide
{
    [DisallowMultipleComponent]
    public class GuideButton : MonoBehaviour
    {
        public void OpenNecromantic()
        {
            // Initialize is called inside the callback because the popup object is only available
            // once UIOpener hands it over.
            UIOpener.OpenMenuUI("ui_villagehall", "AscensionProbabilityPopup", go =>
            {
                go.GetComponent<AscensionProbabilityPopup>().Initialize();
            });
        }

        public void OpenCombination()
        {
            UIOpener.OpenMenuUI("ui_villagehall", "CombinationProbabilityPopup", go =>
            {
                go.GetComponent<CombinationProbabilityPopup>().Initialize();
            });
        }

        public void OpenNormalTrain()
        {
            // NORMAL_TRAIN, EXPRESS, honor and Support choose which train type the shared popup is
            // set up for.
            UIOpener.OpenMenuUI("ui_villagestation", "GachaProbabilityPopup", go =>
            {
                go.GetComponent<GachaProbabilityPopup>().Initialize(GameEnums.ETrainType.NORMAL_TRAIN);
            });
        }

        public void OpenExpressTrain()
        {
            UIOpener.OpenMenuUI("ui_villagestation", "GachaProbabilityPopup", go =>
            {
                go.GetComponent<GachaProbabilityPopup>().Initialize(GameEnums.ETrainType.EXPRESS);
            });
        }

        public void OpenHonorTrain()
        {
            UIOpener.OpenMenuUI("ui_villagestation", "GachaProbabilityPopup", go =>
            {
                go.GetComponent<GachaProbabilityPopup>().Initialize(GameEnums.ETrainType.honor);
            });
        }

        public void OpenSupportTrain()
        {
            UIOpener.OpenMenuUI("ui_villagestation", "GachaProbabilityPopup", go =>
            {
                go.GetComponent<GachaProbabilityPopup>().Initialize(GameEnums.ETrainType.Support);
            });
        }

        public void OpenExpressProbablePopup()
        {
            // Unlike the train handlers, this opens a separate ExpressProbablePopup whose
            // Initialize takes no train type.
            UIOpener.OpenMenuUI("ui_villagestation", "ExpressProbablePopup", go =>
            {
                go.GetComponent<ExpressProbablePopup>().Initialize();
            });
        }
    }
}
