/*
 * Holds one delivery application's data: the four ids, market price and quantity, request time,
 * the applicant's identity and contact details, billing choice and header, pickup type and
 * descriptions. Copy gives a separate instance with the same values, so one can be edited without
 * changing the other.
 */
namespace TraderClient
{
    public class DeliveryApplyInfo
    {
        /// <summary>
        /// The four id fields start at -1, so a fresh instance can be told apart from one holding
        /// id 0.
        /// </summary>
        public long m_lFId = -1;
        public long m_lTrdeRivalFid = -1;
        public long m_lContractId = -1;
        public long m_lHoldOrderId = -1;

        public decimal m_dbMarketPrice;
        public decimal m_dbQty;
        /// <summary>
        /// Text fields start as empty strings, so reading them on a new instance yields "" rather
        /// than null.
        /// </summary>
        public string m_szReqTime = string.Empty;
        public string m_IdCard = string.Empty;
        public string m_TelephoneNo = string.Empty;
        public string m_Name = string.Empty;
        public string m_CommunicateAddress = string.Empty;

        public int m_IsBill;
        /// <summary>
        /// m_BillType defaults to 1 while m_IsBill defaults to 0.
        /// </summary>
        public int m_BillType = 1;        
        public string m_BillHeader = string.Empty;

        public int m_PickupType = 1;
        public string m_DisDescription = string.Empty;

        public string m_szDescriptInfo = string.Empty;

        /// <summary>
        /// Assigns every field one by one; strings are shared but immutable, so later edits to
        /// either instance never show in the other.
        /// </summary>
        public DeliveryApplyInfo Copy()
        {
            DeliveryApplyInfo stDeliveryApplyInfo = new DeliveryApplyInfo();
            stDeliveryApplyInfo.m_lFId = m_lFId;
            stDeliveryApplyInfo.m_lTrdeRivalFid = m_lTrdeRivalFid;
            stDeliveryApplyInfo.m_lContractId = m_lContractId;
            stDeliveryApplyInfo.m_lHoldOrderId = m_lHoldOrderId;
            stDeliveryApplyInfo.m_dbMarketPrice = m_dbMarketPrice;
            stDeliveryApplyInfo.m_dbQty = m_dbQty;
            stDeliveryApplyInfo.m_szReqTime = m_szReqTime;
            stDeliveryApplyInfo.m_szDescriptInfo = m_szDescriptInfo;

            stDeliveryApplyInfo.m_Name = m_Name;
            stDeliveryApplyInfo.m_IdCard = m_IdCard;
            stDeliveryApplyInfo.m_TelephoneNo = m_TelephoneNo;
            stDeliveryApplyInfo.m_CommunicateAddress = m_CommunicateAddress;

            stDeliveryApplyInfo.m_IsBill = m_IsBill;
            stDeliveryApplyInfo.m_BillType = m_BillType;
            stDeliveryApplyInfo.m_BillHeader = m_BillHeader;

            stDeliveryApplyInfo.m_DisDescription = m_DisDescription;
            stDeliveryApplyInfo.m_PickupType = m_PickupType;
            return stDeliveryApplyInfo;
        }
    }
}
