namespace zalnerix.Model
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using zalnerix.Model.Enum;

    /// <summary>
    /// The Device model, which is used in binding to the datagrid
    /// </summary>
    public class Device
    {
        /// <summary>
        /// The license buffers start as 16-byte arrays rather than null.
        /// </summary>
        public Device()
        {
            LicenseUidData = new byte[16];
            LicenseKeyData = new byte[16];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Device" /> class.
        /// </summary>
        /// <param name="vendorId">The vendor id.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="revisionNumber">The revision number.</param>
        /// <param name="serialNumber">The serial number.</param>
        /// <param name="guid">The unique identifier.</param>
        /// <param name="licenseUid">The license uid.</param>
        /// <param name="licenseFeatures">The license features.</param>
        /// <param name="expiryDate">The expiry date.</param>
        /// <param name="licenseKey">The license key.</param>
        /// <param name="licenseStatus">The license status.</param>
        /// <param name="nodeId">The node id.</param>
        public Device(uint vendorId, uint deviceType, uint productCode, uint revisionNumber, uint serialNumber, uint guid, byte[] licenseUid, uint licenseFeatures, ushort expiryDate, byte[] licenseKey, LicenseManagerStatus licenseStatus, int? nodeId)
        {
            // Arrays are stored as passed, not copied, so later changes by the caller show through
            // here, and null arrays stay null.
            VendorId = vendorId;
            DeviceType = deviceType;
            ProductCode = productCode;
            RevisionNumber = revisionNumber;
            SerialNumber = serialNumber;
            Guid = guid;
            LicenseUidData = licenseUid;
            LicenseFeatures = licenseFeatures;
            LicensensExpiryDate = expiryDate;
            LicenseKeyData = licenseKey;
            LicenseStatus = licenseStatus;
            NodeId = nodeId;
        }

        /// <summary>
        /// Used by the node column only
        /// </summary>
        /// <param name="nodeId"></param>
        public Device(int? nodeId)
        {
            // Used for the node column, where only NodeId matters. The license buffers get the
            // same 16-byte default as the parameterless constructor.
            NodeId = nodeId;
            LicenseUidData = new byte[16];
            LicenseKeyData = new byte[16];
        }

        /// <summary>
        /// Identify if this device is the same as the others, without the comparing the rest of the properties
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsSameDevice(Device other)
        {
            if (other == null)
                return false;
            // VendorId and all license fields are left out, so two devices with equal identity but
            // different license data count as the same device.
            return DeviceType == other.DeviceType && ProductCode == other.ProductCode && RevisionNumber == other.RevisionNumber && SerialNumber == other.SerialNumber && Guid == other.Guid;
        }

        /// <summary>
        /// Creates a human-readable string that represents this instance.
        /// </summary>
        /// <returns>
        /// A string that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // The string form is only the node number, and a device without one shows as "Error".
            if (NodeId == null)
                return "Error";
            return NodeId.ToString();
        }

        [Description("Vendor Id")]
        public uint VendorId;
        public uint DeviceType;
        public uint ProductCode;
        public uint RevisionNumber;
        public uint SerialNumber;
        public uint Guid;
        public byte[] LicenseUidData;
        public uint LicenseFeatures;
        public ushort LicensensExpiryDate;
        public byte[] LicenseKeyData;
        public LicenseManagerStatus LicenseStatus;
        /// <summary>
        /// NodeId and the two fields below are left out of both binary and XML serialization.
        /// </summary>
        [NonSerialized()]
        [XmlIgnore()]
        public int? NodeId;

        [NonSerialized()]
        [XmlIgnore()]
        public UInt32 HardwareLicenseFeatures;

        [NonSerialized()]
        [XmlIgnore()]
        public byte LicenseNumberOfEntries;
    }
}
