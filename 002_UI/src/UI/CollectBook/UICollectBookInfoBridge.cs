namespace UI.CollectBook
{
    using System; // For Action
    using GameData.JsonObject; // For UnitTree


    //상위 CollectBook을 관리하는 클래스와 하위 CollectBook를 관리하는 클래스 사이에 데이터를 교류시켜주는 역할을 하는 클래스입니다.
    public class UICollectBookInfoBridge
    {
        private ECollectBookGearEntryType m_eGearEntryType;
        private Action<ECollectBookType> m_funcEntryClicked;
        private UnitTree m_kUnitTreeInfo;

        public ECollectBookGearEntryType GearEntryType
        {
            get { return m_eGearEntryType; }
        }

        public UnitTree UnitTreeInfo
        {
            get { return m_kUnitTreeInfo; }
        }

        #region Constructor
        public UICollectBookInfoBridge()
        {
            // Starts with an empty handler so Invoke works before anyone subscribes.
            m_funcEntryClicked = (ECollectBookType eEntryType) =>
            { };
        }
        #endregion

        #region Public Methods
        public void Initialize()
        {
        }

        /// <summary>
        /// 하위 CollectBook 관리자가 CollectBookField관리자에게 방법을 보유하도록함
        /// </summary>
        /// <param name="funcEntryClicked">EntryClicked 메서드를 보유할 메서드의 경로입니다.</param>
        public void SubscribeEntryClicked(Action<ECollectBookType> funcEntryClicked)
        {
            // Handlers add up; subscribing twice runs that handler twice per click.
            m_funcEntryClicked += funcEntryClicked;
        }

        //CollectBook Entry 클릭시 field의 EntryClicked 이벤트(delegate) 실행하도록 하는 메서드입니다.
        public void ExecuteOpenCollectBook(ECollectBookType eCollectBookType)
        {
            m_funcEntryClicked.Invoke(eCollectBookType);
        }

        /// <summary>
        /// Sets the category first, since the opened book reads it while handling the event.
        /// </summary>
        public void ExecuteOpenGearCollectBook(ECollectBookGearEntryType eEntryType)
        {
            m_eGearEntryType = eEntryType;
            ExecuteOpenCollectBook(ECollectBookType.GEAR_COLLECT_BOOK);
        }

        public void ExecuteOpenUnitTreeCollectBook(UnitTree kUnitTreeInfo)
        {
            m_kUnitTreeInfo = kUnitTreeInfo;
            ExecuteOpenCollectBook(ECollectBookType.UNIT_COLLECT_BOOK_TREE);
        }

        public void ClearAllInfo()
        {
            m_eGearEntryType = ECollectBookGearEntryType.NONE;
            m_kUnitTreeInfo = null;
        }

        /// <summary>
        /// 유니티 메모리 관리때문에 Destory() 메서드를 사용하도록 합니다.
        /// </summary>
        public void Destroy()
        {
            ClearAllInfo();
            m_funcEntryClicked = null;
        }
        #endregion
    }
}
