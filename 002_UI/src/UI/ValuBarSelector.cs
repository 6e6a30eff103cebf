/*
 * Holds a bar type and a value-board object, and switches between a main board and a material
 * board by activating one and deactivating the other.
 */
using System;
using FF;
using UnityEngine;

namespace UI
{
    public class ValuBarSelector : MonoBehaviour
    {
        public enum BarType { Main, Mat }

        public BarType barType;
        public GameObject valuBoard;

        private GameObject _boardMain;
        private GameObject _boardMat;
        private bool _initialized;
        
        
        private void Start()
        {
            // Empty: To show checkbox on editor
        }

        private void OnEnable()
        {
        }

        private void UpdateBoard()
        {
            // Main shows the main board and hides the material board, and Mat does the reverse;
            // any other enum value throws ArgumentOutOfRangeException.
            switch (barType)
            {
                case BarType.Main:
                    _boardMain.SetActive(true);
                    _boardMat.SetActive(false);
                    break;
                case BarType.Mat:
                    _boardMat.SetActive(true);
                    _boardMain.SetActive(false);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
