/*
 * Reads hardware details from WMI and returns them as strings. GetHDDSerialNo and GetMACAddress
 * return identifier text, while each other method runs SELECT * on one Win32 class and emits an
 * XML-style fragment: an outer tag holding one <group> per instance. These builders walk each
 * instance's Properties and skip null or empty values. Except in CDROMdrive and Battery, they copy
 * chosen properties into local strings by exact name, then append the group. No state is shared,
 * so calls can come in any order. CDROMdrive and Battery append to a string the caller passes in,
 * and processor also writes marker files to the application base directory.
 */
using System.Linq;
using System;
using System.Management;
using System.Globalization;
namespace AlbeRel
{
    /// <summary>
    /// Every member is static and the class has no fields. Nothing needs to be constructed or set
    /// up before a call, and one call cannot affect another through shared data.
    /// </summary>
    public class HardwareInfo
    {
        /// <summary>
        /// Joins the VolumeSerialNumber of every logical disk, in WMI enumeration order, with no
        /// separator between them. Convert.ToString turns a null serial (as on an empty drive) into
        /// an empty string, so such disks add nothing instead of throwing.
        /// </summary>
        public static string GetHDDSerialNo()
        {
            // Binding the class by name alone uses the default WMI scope, the local root\cimv2
            // namespace. There, Win32_LogicalDisk lists volumes such as fixed, removable, optical
            // and network drives, not physical disks.
            ManagementClass managementClass = new ManagementClass("Win32_LogicalDisk");
            // GetInstances returns every instance of the class. The foreach below reads the
            // collection once.
            ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
            // Starting from an empty string means a machine with no logical disks, or only disks
            // with null serials, gets an empty string back rather than null.
            string hDDSerialNo = "";
            // Several disks give one run-on string, so two disk sets can yield the same result.
            // Parsing it back into separate serials is not possible.
            foreach (ManagementObject obj in managementObjectCollection)
            {
                // For example, volumes with serials AAAA1111 and BBBB2222 produce
                // AAAA1111BBBB2222. A third volume with a null serial between them leaves that
                // result unchanged, because it adds nothing.
                hDDSerialNo = hDDSerialNo + Convert.ToString(obj["VolumeSerialNumber"]);
            }
            // The collection is released before the class object that produced it, once the loop
            // has read every instance.
            managementObjectCollection.Dispose();
            managementClass.Dispose();
            // The value changes whenever a volume is added, removed or given a new serial, because
            // each volume contributes its own text in enumeration order.
            return hDDSerialNo;
        }
        /// <summary>
        /// Returns the MacAddress of the first adapter configuration whose IPEnabled is true. If
        /// none is enabled, it returns String.Empty.
        /// </summary>
        public static string GetMACAddress()
        {
            // Win32_NetworkAdapterConfiguration holds per-adapter IP settings. The loop tests
            // IPEnabled and reads MacAddress from the same instance, so the MAC always belongs to
            // the adapter that passed the test.
            ManagementClass mc = new ManagementClass(@"Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            // String.Empty serves as the "not found yet" marker that the test inside the loop
            // checks. It is also the value returned when no adapter qualifies.
            string MACAddress = String.Empty;

            // Every instance is disposed, even after a MAC has been found. The loop keeps running
            // so that each one gets released, and only the assignment is skipped.
            foreach (ManagementObject mo in moc)
            {
                // Trace: adapter A has IPEnabled false, B has true with MAC X, and C has true with
                // MAC Y. MACAddress stays empty after A, becomes X at B, and is not assigned at C,
                // so X is returned. "First" means first in WMI's enumeration order.
                if (MACAddress == String.Empty)  // only return MAC Address from first card
                {
                    // The cast unboxes IPEnabled directly, so that property must be present as a
                    // bool on each instance. ToString on MacAddress relies on an IP-enabled
                    // adapter reporting a non-null address.
                    if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }

            // The address is returned in the text form WMI gives for MacAddress, colon-separated
            // hex pairs, with no reformatting or change of case.
            return MACAddress;
        }
        /// <summary>
        /// Builds a &lt;USB&gt; element holding one &lt;group&gt; per Win32_USBController
        /// instance, and returns it. If there are no controllers, it still returns an empty
        /// &lt;USB&gt;&lt;/USB&gt;.
        /// </summary>
        public static string USBInfo()
        {
            // The result is a bare fragment with no XML declaration. It is built by string
            // concatenation rather than an XML writer, so its shape depends entirely on the
            // literal tags below.
            string xmldata = "<USB>";
            // The separators are quoted so they stay literal. Without the quotes, ':' would become
            // the current culture's time separator, while quoted the output keeps one fixed shape,
            // such as "yyyy-MM-dd HH:mm:ss" in 24-hour time.
            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These are declared outside the per-instance loop and are never reset. A property
            // that is null or empty on a later controller therefore keeps the value from the
            // previous controller in that group.
            string usb_name = "";
            // usb_info is filled from the Description property and written to the usb_info
            // element.
            string usb_info = "";
            // usb_mfg is filled from Manufacturer and written to usb_manufacturer.
            string usb_mfg = "";
            // usb_pnpid is filled from PNPDeviceID and written to usb_pnpdeviceid, separately from
            // DeviceID.
            string usb_pnpid = "";
            // usb_deviceid is filled from DeviceID, the key property of the controller instance.
            string usb_deviceid = "";

            // The query selects every property because the loop below walks the whole Properties
            // collection and picks values by name. The using block disposes the searcher even when
            // Get or the loop throws.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_USBController"))
            {

                // Get runs the query against the local root\cimv2 namespace. A WMI failure
                // surfaces here or during enumeration as a ManagementException and leaves the
                // method.
                ManagementObjectCollection usbcontroller = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in usbcontroller)
                {


                    // Reading a property that the class does not define throws
                    // ManagementException. The catch falls back to the object's own string form so
                    // that one odd instance does not stop the loop.
                    try
                    {
                        // If Name is present but null, ToString throws NullReferenceException. The
                        // catch-all handles that the same way as a missing property.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // Properties lists the class's own properties in WMI's order, without system
                    // properties such as __PATH. Each one is tested against every if below. None
                    // of them share a target variable here, so the order does not change the
                    // result.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // Null and empty property values are filtered out here. Every assignment
                        // below therefore only ever sees non-empty text, and a missing property
                        // leaves the field at its earlier value.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            // Array values always pass the filter above, because an array's
                            // ToString is its type name, such as System.String[]. That is also the
                            // text the case labels compare, so each cast matches the type just
                            // checked.
                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            // USB name comes from Caption rather than Name.
                            if (p.Name == "Caption")
                            {
                                usb_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                // Description goes to the usb_info element of this controller's
                                // group.
                                usb_info = p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                // Manufacturer goes to usb_manufacturer as the text WMI reports.
                                usb_mfg = p.Value.ToString();
                            }


                            if (p.Name == "Status")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "DeviceID")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // The DeviceID text is stored whole, backslashes included.
                                    // Nothing in the output splits or escapes it.
                                    usb_deviceid = p.Value.ToString();
                                }
                                else
                                {
                                    usb_deviceid = "";
                                }
                            }
                            if (p.Name == "PNPDeviceID")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // PNPDeviceID is stored the same way and ends up in
                                    // usb_pnpdeviceid.
                                    usb_pnpid = p.Value.ToString();
                                }
                                else
                                {
                                    usb_pnpid = "";
                                }
                            }
                        }

                    }
                    // Values are pasted between the tags as they are. Text from WMI becomes
                    // element content without any change, so characters such as '<' or '&' in a
                    // device name go straight into the XML.
                    xmldata = xmldata + "<group>" +
"<usb_name>" + usb_name + "</usb_name>" +
"<usb_info>" + usb_info + "</usb_info>" +
"<usb_manufacturer>" + usb_mfg + "</usb_manufacturer>" +
"<usb_deviceid>" + usb_deviceid + "</usb_deviceid>" +
"<usb_pnpdeviceid>" + usb_pnpid + "</usb_pnpdeviceid>" +
"</group>";


                }
                // The closing tag is appended after the loop, so it is written even when the query
                // returns no instances.
                xmldata = xmldata + "</USB>";


                // The result collection is disposed explicitly. The using block only covers the
                // searcher.
                usbcontroller.Dispose();
            }
            // Example: two controllers give <USB><group>…</group><group>…</group></USB>. Each
            // group holds five child elements in the order name, info, manufacturer, deviceid,
            // pnpdeviceid.
            return xmldata;
        }
        /// <summary>
        /// Builds a &lt;harddisk&gt; element with one &lt;group&gt; per Win32_DiskDrive instance
        /// and returns it. Only model, serial number and the capacity element end
        /// up in each group.
        /// </summary>
        public static string DiskdriveInfo()
        {
            // Opening tag of the fragment. The matching </harddisk> is appended after the loop, so
            // zero drives give <harddisk></harddisk>.
            string xmldata = "<harddisk>";
            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These are declared once for all disks and never cleared. A disk that lacks a
            // property reuses the previous disk's value.
            string hd_name = "";
            string hd_description = "";
            string hd_manufacturer = "";
            string hd_systemname = "";
            string hd_firmware = "";
            // hd_model is filled from Model and is the first child of each group.
            string hd_model = "";
            string hd_partitions = "";
            // hd_serialno is filled from SerialNumber and is the second child of each group.
            string hd_serialno = "";
            string hd_signature = "";
            // hd_capacity holds formatted text such as 465.8G, not the raw byte count.
            string hd_capacity = "";
            string hd_status = "";


            // Win32_DiskDrive lists physical drives, unlike the Win32_LogicalDisk volumes that
            // GetHDDSerialNo reads. Its SerialNumber is therefore the drive's own serial rather
            // than a volume serial.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive"))
            {

                // Get runs the query. The resulting collection is disposed explicitly after the
                // closing tag.
                ManagementObjectCollection diskdrive = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in diskdrive)
                {


                    try
                    {
                        // Same Name fallback as in USBInfo: a missing or null Name is handled by
                        // the catch instead of ending the loop.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // Properties are walked in WMI's order. The only overlap is Name and Caption,
                    // which both write hd_name.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // Trace: the first disk reports Size 500105249280 and the second reports
                        // none. Both groups then show 465.8G, because the second disk's null Size
                        // is skipped here.
                        if (p.Value != null && p.Value.ToString() != "")
                        {


                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            // Both Name and Caption write hd_name, so whichever of the two is
                            // enumerated later in Properties decides the stored value.
                            if (p.Name == "Name")
                            {
                                hd_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                hd_description = p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                hd_manufacturer = p.Value.ToString();
                            }
                            if (p.Name == "SystemName")
                            {
                                hd_systemname = p.Value.ToString();
                            }
                            // SerialNumber is stored as WMI reports it, including any padding or
                            // spaces.
                            if (p.Name == "SerialNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    hd_serialno = p.Value.ToString();
                                }
                                else
                                {
                                    hd_serialno = "";
                                }
                            }
                            if (p.Name == "Model")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Model goes to hd_model exactly as WMI reports it.
                                    hd_model = p.Value.ToString();
                                }
                                else
                                {
                                    hd_model = "";
                                }
                            }
                            if (p.Name == "Caption")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    hd_name = p.Value.ToString();
                                }
                            }
                            if (p.Name == "FirmwareRevision")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    hd_firmware = p.Value.ToString();
                                }

                            }

                            if (p.Name == "Partitions")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    hd_partitions = p.Value.ToString();
                                }
                            }

                            if (p.Name == "Signature")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    hd_signature = p.Value.ToString();
                                }
                            }

                            // Size is the byte count, for example "500105249280", written in
                            // gigabytes with one decimal and "G": "465.8G".
                            if (p.Name == "Size")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Dividing by 1024 three times divides by 1073741824, so the
                                    // unit is the binary gigabyte. For example, 256060514304 bytes
                                    // gives 238.47, which rounds to 238.5G. Invariant culture on
                                    // both parse and format keeps a dot as the decimal mark
                                    // whatever the machine's locale.
                                    hd_capacity = (Convert.ToDouble(p.Value.ToString(), CultureInfo.InvariantCulture) / 1024 / 1024 / 1024).ToString("0.0", CultureInfo.InvariantCulture) + "G";
                                }
                            }

                            if (p.Name == "Status")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    hd_status = p.Value.ToString();
                                }
                            }


                        }

                    }
                    // Each group carries hd_model, hd_serialno and hd_capacity in that order.
                    // Values are inserted without escaping, as in USBInfo.
                    xmldata = xmldata + "<group>" +
                "<hd_model>" + hd_model + "</hd_model>" +
                "<hd_serialno>" + hd_serialno + "</hd_serialno>" +
                "<hd_capacity>" + hd_capacity + "</hd_capacity>" +
                "</group>";


                }
                // The closing tag is appended after all drives, so an empty query still gives a
                // matched pair of tags.
                xmldata = xmldata + "</harddisk>";


                // The collection is disposed inside the using block, before the searcher itself is
                // released at the closing brace.
                diskdrive.Dispose();

            }
            // Example: one drive of 256060514304 bytes with model M and serial S returns
            // <harddisk><group><hd_model>M</hd_model><hd_serialno>S</hd_serialno><hd_capacity>238.5G</hd_capacity></group></harddisk>.
            return xmldata;
        }
        /// <summary>
        /// Builds a standalone &lt;processors&gt; element with one &lt;group&gt; per
        /// Win32_Processor instance. It takes no input document.
        /// </summary>
        public static string processor()
        {
            // Opening tag. Unlike CDROMdrive and Battery, this method starts its own string
            // instead of appending to one passed in.
            string xmldata = "<processors>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These are shared across all processor instances and never reset. On a multi-socket
            // machine, a socket missing a property repeats the previous socket's value.
            string p_name = "";
            // p_mfg is filled from Manufacturer and written to processor_mfg.
            string p_mfg = "";
            // p_speed is filled from MaxClockSpeed. Besides being written out, it must parse as an
            // integer before the group can be appended.
            string p_speed = "";
            // p_cores is filled from NumberOfCores and written to processor_cores.
            string p_cores = "";
            // p_voltage is filled from CurrentVoltage as WMI reports it.
            string p_voltage = "";
            // p_dwidth is filled from DataWidth, the width in bits, for example 64.
            string p_dwidth = "";
            // p_l2 and the next variable, p_l3, are filled from L2CacheSize and L3CacheSize.
            string p_l2 = "";
            string p_l3 = "";
            // p_procid is filled from ProcessorId and written to processor_processorid.
            string p_procid = "";
            // p_rev is filled from Revision.
            string p_rev = "";
            // p_status is filled from Status.
            string p_status = "";

            // Win32_Processor has one instance per socket. A single-socket machine yields a single
            // group however many cores it has.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor"))
            {

                // Get runs the query. Enumerating the collection below can still raise
                // ManagementException.
                ManagementObjectCollection processors = searcher.Get();

                string mgtObjectName = string.Empty;
                // Writes the marker text to processorstart.txt in the application base directory,
                // replacing any earlier content, before any instance is read. If that file cannot
                // be written, the IO exception leaves the method before any XML is built.
                System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "processorstart.txt", "==ll==");
                foreach (ManagementObject mgtObject in processors)
                {


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // Each property is matched by exact name against the if chain below. Only the
                    // values assigned to the p_ variables reach the output.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // A missing MaxClockSpeed leaves p_speed unchanged. On the first socket
                        // that is the empty string, which Int32.Parse rejects; on a later socket
                        // it is the previous socket's speed.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                // Name is written to the processor_info element. There is no
                                // separate name element in the group.
                                p_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                // Manufacturer goes to processor_mfg unchanged.
                                p_mfg = p.Value.ToString();
                            }
                            if (p.Name == "SystemName")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "SerialNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }
                            if (p.Name == "CurrentVoltage")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // CurrentVoltage is copied as the raw number WMI returns, with
                                    // no unit conversion.
                                    p_voltage = p.Value.ToString();
                                }
                                else
                                {
                                    p_voltage = "";
                                }
                            }
                            if (p.Name == "DataWidth")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // DataWidth, for example 64, is written as it stands.
                                    p_dwidth = p.Value.ToString();
                                }
                                else
                                {
                                    p_dwidth = "";
                                }

                            }

                            if (p.Name == "L2CacheSize")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // L2CacheSize is copied without conversion, in the units WMI
                                    // reports.
                                    p_l2 = p.Value.ToString();
                                }
                                else
                                {
                                    p_l2 = "";
                                }
                            }

                            if (p.Name == "L3CacheSize")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // L3CacheSize is handled the same way and goes to
                                    // processor_l3cachesize.
                                    p_l3 = p.Value.ToString();
                                }
                                else
                                {
                                    p_l3 = "";
                                }
                            }

                            // MaxClockSpeed is in MHz, for example "3400" for 3.4 GHz.
                            if (p.Name == "MaxClockSpeed")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p_speed = p.Value.ToString();
                                }
                                else
                                {
                                    p_speed = "";
                                }
                            }

                            if (p.Name == "ProcessorId")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // ProcessorId is copied as the exact text WMI returns.
                                    p_procid = p.Value.ToString();
                                }
                                else
                                {
                                    p_procid = "";
                                }
                            }

                            if (p.Name == "Revision")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Revision goes to processor_revision unchanged.
                                    p_rev = p.Value.ToString();
                                }
                                else
                                {
                                    p_rev = "";
                                }
                            }

                            if (p.Name == "Status")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Status text, such as OK, goes to processor_status.
                                    p_status = p.Value.ToString();
                                }
                                else
                                {
                                    p_status = "";
                                }
                            }
                            // NumberOfCores is reported per socket, not for the whole machine.
                            if (p.Name == "NumberOfCores")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Example: a two-socket machine with 8 cores per socket gives
                                    // two groups, each showing processor_cores 8.
                                    p_cores = p.Value.ToString();
                                }
                                else
                                {
                                    p_cores = "";
                                }

                            }


                        }

                    }
                    // Overwrites processorstartgroup.txt with the same marker once per processor
                    // instance. After the loop it shows only that at least one group was reached,
                    // not how many.
                    System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "processorstartgroup.txt", "==lll==");
                    // This divides MHz by 1000 in integer arithmetic, so 3400 gives 3 and 2900
                    // gives 2. Int32.Parse throws FormatException if MaxClockSpeed was never read
                    // and p_speed is still empty, which ends the whole method.
                    int speed = 0;
                    // If Parse fails, the processorend.txt write below is also skipped, so that
                    // file keeps whatever an earlier call left in it.
                    speed = Int32.Parse(p_speed) / 1000;
                    // The processor_speed element carries the raw MHz string, not the divided
                    // value.
                    xmldata = xmldata + "<group>" +
                    "<processor_info>" + p_name + "</processor_info>" +
                    "<processor_mfg>" + p_mfg + "</processor_mfg>" +
                    "<processor_speed>" + p_speed + "</processor_speed>" +
                    "<processor_cores>" + p_cores + "</processor_cores>" +
                    "<processor_voltage>" + p_voltage + "</processor_voltage>" +
                    "<processor_datawidth>" + p_dwidth + "</processor_datawidth>" +
                    "<processor_l2cachesize>" + p_l2 + "</processor_l2cachesize>" +
                    "<processor_l3cachesize>" + p_l3 + "</processor_l3cachesize>" +
                    "<processor_processorid>" + p_procid + "</processor_processorid>" +
                    "<processor_revision>" + p_rev + "</processor_revision>" +
                    "<processor_status>" + p_status + "</processor_status>" +
                    "</group>";


                }
                // The closing tag comes after all sockets. With no Win32_Processor instances, the
                // result is <processors></processors> and Parse is never reached.
                xmldata = xmldata + "</processors>";
                // processorend.txt receives the marker followed by the complete fragment, so it
                // holds the same text as the return value of the latest call that got this far.
                System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + "processorend.txt", "==lll==" + xmldata);


                // The collection is disposed inside the using block, before the searcher.
                processors.Dispose();
            }
            // Each group in the returned fragment lists eleven child elements, from processor_info
            // through processor_status.
            return xmldata;
        }
        /// <summary>
        /// Builds a &lt;keyboard&gt; element with one &lt;group&gt; per Win32_Keyboard instance
        /// and returns it. If no keyboard is found, the element is empty.
        /// </summary>
        public static string keyboard()
        {
            // Opening tag. Zero keyboards give <keyboard></keyboard>.
            string xmldata = "<keyboard>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These are shared across keyboard instances and never reset, so a later keyboard can
            // inherit an earlier keyboard's values.
            string kb_name = "";
            // kb_info is filled from Description and written to keyboard_info.
            string kb_info = "";
            // kb_deviceid is filled from DeviceID, the key of the keyboard instance.
            string kb_deviceid = "";
            // kb_pnpid is filled from PNPDeviceID.
            string kb_pnpid = "";
            // kb_numofkeys is filled from NumberOfFunctionKeys.
            string kb_numofkeys = "";
            // kb_status is filled from Status.
            string kb_status = "";

            // Win32_Keyboard can return several instances, and each one becomes its own group in
            // enumeration order.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Keyboard"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection keyboard = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in keyboard)
                {


                    try
                    {
                        // Same Name fallback as in USBInfo.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // No two property names here share a target variable, so the order in which
                    // WMI lists them does not affect the output.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // Example: if the first keyboard reports 12 function keys and the second
                        // reports none, both groups show 12.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                // Name goes to keyboard_name.
                                kb_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                // Description goes to keyboard_info.
                                kb_info = p.Value.ToString();
                            }
                            if (p.Name == "DeviceID")
                            {
                                // DeviceID goes to keyboard_deviceid as the text WMI reports.
                                kb_deviceid = p.Value.ToString();
                            }
                            // NumberOfFunctionKeys is written into the keyboard_numofkey element.
                            if (p.Name == "NumberOfFunctionKeys")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // For example, a value of 12 becomes
                                    // <keyboard_numofkey>12</keyboard_numofkey>.
                                    kb_numofkeys = p.Value.ToString();
                                }
                                else
                                {
                                    kb_numofkeys = "";
                                }
                            }
                            if (p.Name == "PNPDeviceID")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // PNPDeviceID goes to keyboard_pnpid unchanged.
                                    kb_pnpid = p.Value.ToString();
                                }
                                else
                                {
                                    kb_pnpid = "";
                                }

                            }
                            if (p.Name == "Status")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Status goes to keyboard_status.
                                    kb_status = p.Value.ToString();
                                }
                                else
                                {
                                    kb_status = "";
                                }
                            }

                        }

                    }
                    // Group order is name, info, deviceid, numofkey, pnpid, status. Values are
                    // inserted without escaping.
                    xmldata = xmldata + "<group>" +
                                    "<keyboard_name>" + kb_name + "</keyboard_name>" +
                                    "<keyboard_info>" + kb_info + "</keyboard_info>" +
                                    "<keyboard_deviceid>" + kb_deviceid + "</keyboard_deviceid>" +
                                    "<keyboard_numofkey>" + kb_numofkeys + "</keyboard_numofkey>" +
                                    "<keyboard_pnpid>" + kb_pnpid + "</keyboard_pnpid>" +
                                    "<keyboard_status>" + kb_status + "</keyboard_status>" +
                                    "</group>";


                }
                // The closing tag is appended after the loop, whether or not any keyboard was
                // found.
                xmldata = xmldata + "</keyboard>";


                // The collection is disposed inside the using block, before the searcher.
                keyboard.Dispose();
            }
            // Returns only the keyboard fragment; the caller decides where it goes.
            return xmldata;
        }
        /// <summary>
        /// Builds a &lt;networkadapter&gt; element with one &lt;group&gt; per Win32_NetworkAdapter
        /// instance and returns it. Win32_NetworkAdapter also lists virtual and
        /// disconnected adapters, so there can be more groups than physical cards.
        /// </summary>
        public static string NetworkAdapter(string ipad)
        {
            // Opening tag. Only the ipad argument feeds the IP element; every other value in a
            // group comes from WMI or from fixed text.
            string xmldata = "<networkadapter>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These are reset for each adapter, so one without a MACAddress, which is common for
            // virtual ones, reports none rather than the previous adapter's MAC.
            string na_desp = "";
            // na_mfg is filled from Manufacturer and written to na_manufac.
            string na_mfg = "";
            // na_adaptype is filled from AdapterType, for example Ethernet 802.3.
            string na_adaptype = "";

            // na_servicename is filled from ServiceName.
            string na_servicename = "";
            // na_mac is filled from MACAddress.
            string na_mac = "";

            // Win32_NetworkAdapter describes the adapters themselves. The IP element is filled
            // from the ipad argument rather than from any WMI property.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapter"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection networkadapter = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in networkadapter)
                {
                    // The chained assignment runs right to left and sets all five variables to the
                    // empty string before this adapter's properties are read. It must stay ahead
                    // of the property walk so that each group reflects only its own adapter.
                    na_desp = na_mfg = na_adaptype = na_servicename = na_mac = "";


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // Properties are matched by exact, case-sensitive name against the if chain
                    // below.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // Because of the reset above, a null property gives an empty element for
                        // this adapter instead of a value carried over from the previous adapter.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                // Description goes to na_descp.
                                na_desp = p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                // Manufacturer goes to na_manufac.
                                na_mfg = p.Value.ToString();
                            }
                            if (p.Name == "AdapterType")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // AdapterType goes to na_adaptype as WMI's text.
                                    na_adaptype = p.Value.ToString();
                                }
                                else
                                {
                                    na_adaptype = "";
                                }
                            }
                            if (p.Name == "ServiceName")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // ServiceName goes to na_servicename unchanged.
                                    na_servicename = p.Value.ToString();
                                }
                                else
                                {
                                    na_servicename = "";
                                }
                            }
                            // The property name here is "MACAddress". The class used in
                            // GetMACAddress spells it "MacAddress". WMI property names are matched
                            // case-insensitively by the indexer, but this comparison uses C#
                            // string equality, so the spelling must match exactly.
                            if (p.Name == "MACAddress")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    na_mac = p.Value.ToString();
                                }
                                else
                                {
                                    na_mac = "";
                                }

                            }


                        }

                    }
                    xmldata = xmldata + "<group>" +
                "<na_nic></na_nic>" +
                "<na_ip>" + ipad + "</na_ip>" +
                "<na_subnet>255.255.255.0</na_subnet>" +
                "<na_mac>" + na_mac + "</na_mac>" +
                 "<na_gateway></na_gateway>" +
                "<na_dhcp></na_dhcp>" +
                "<na_dhcp_server></na_dhcp_server>" +
                "<na_network></na_network>" +
                "<na_servicename>" + na_servicename + "</na_servicename>" +
                "<na_descp>" + na_desp + "</na_descp>" +
                "<na_manufac>" + na_mfg + "</na_manufac>" +
                "<na_adaptype>" + na_adaptype + "</na_adaptype>" +
                "</group>";


                }
                // The closing tag is appended after all adapters, so none found gives
                // <networkadapter></networkadapter>.
                xmldata = xmldata + "</networkadapter>";


                // The collection is disposed inside the using block, before the searcher.
                networkadapter.Dispose();
            }
            // The number of groups equals the number of Win32_NetworkAdapter instances, whether or
            // not they are connected.
            return xmldata;
        }
        /// <summary>
        /// Appends a &lt;cdrom&gt; element with one empty &lt;group&gt; per Win32_CDROMDrive
        /// instance. The number of groups is the only data carried, equal to the number of optical
        /// drives.
        /// </summary>
        public static string CDROMdrive(string domain_value, string item_staff_data, DateTime dt, string userurl, string user, string pass, string MACAddress, string xmldata)
        {
            // The fragment is appended to the xmldata argument. A null argument is treated as
            // empty by string concatenation, so the result then starts at <cdrom>.
            xmldata = xmldata + "<cdrom>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");


            // Win32_CDROMDrive covers optical drives, and each instance yields one group.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_CDROMDrive"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection CDROMdrive = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in CDROMdrive)
                {


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                p.Value.ToString();


                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }
                            if (p.Name == "SystemName")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }

                            if (p.Name == "SerialNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }

                            }


                        }

                    }
                    // Each drive adds "<group></group>" and nothing else.
                    xmldata = xmldata + "<group>" +
                                                                "</group>";

                }
                // The closing tag comes after the caller's text, the opening tag and the empty
                // groups.
                xmldata = xmldata + "</cdrom>";


                // The collection is disposed inside the using block, before the searcher.
                CDROMdrive.Dispose();
            }
            // Example: xmldata <a/> and two drives return
            // <a/><cdrom><group></group><group></group></cdrom>.
            return xmldata;
        }
        /// <summary>
        /// Appends a &lt;battery&gt; element with one empty &lt;group&gt; per Win32_Battery
        /// instance. On a desktop without a battery, the result is
        /// "&lt;battery&gt;&lt;/battery&gt;".
        /// </summary>
        public static string Battery(string domain_value, string item_staff_data, DateTime dt, string userurl, string user, string pass, string MACAddress, string xmldata)
        {
            // Like CDROMdrive, this appends to the xmldata argument, and a null argument is
            // treated as empty.
            xmldata = xmldata + "<battery>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");


            // Each Win32_Battery instance adds one group.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Battery"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection battery = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in battery)
                {


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "SystemName")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }
                            if (p.Name == "SerialNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }

                        }

                    }
                    // Only the count of batteries is carried, through the number of empty groups.
                    xmldata = xmldata + "<group>" +
    "</group>";
                }
                // The closing tag is appended after the loop, so the caller's text always gains a
                // matched battery pair.
                xmldata = xmldata + "</battery>";


                // The collection is disposed inside the using block, before the searcher.
                battery.Dispose();
            }
            // Example: xmldata <a/> and one battery return <a/><battery><group></group></battery>.
            return xmldata;
        }
        /// <summary>
        /// Builds a &lt;physicalmemory&gt; element with one &lt;group&gt; per Win32_PhysicalMemory
        /// instance, usually one per installed module, and returns it.
        /// </summary>
        public static string PhysicalMemory()
        {
            // Opening tag. Zero modules give <physicalmemory></physicalmemory>.
            string xmldata = "<physicalmemory>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These are shared across memory modules and never reset. An empty slot or a module
            // without a serial or part number repeats the previous module's value.
            string pm_name = "";
            // pm_partnumber is filled from PartNumber and written to pm_partnum.
            string pm_partnumber = "";
            // pm_serialnumber is filled from SerialNumber and written to pm_serialnum.
            string pm_serialnumber = "";
            // pm_speed is filled from Speed.
            string pm_speed = "";
            // pm_attr is filled from Attributes.
            string pm_attr = "";


            // Each Win32_PhysicalMemory instance adds one group, in WMI's order.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PhysicalMemory"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection physicalmemory = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in physicalmemory)
                {


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // No two property names here write the same variable, so property order does
                    // not affect the output.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // Example: if the first module reports a serial and the second reports
                        // none, both groups show the first module's serial.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                // Name goes to pm_name.
                                pm_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                p.Value.ToString();
                            }
                            if (p.Name == "SystemName")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }
                            if (p.Name == "SerialNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // SerialNumber goes to pm_serialnum exactly as reported.
                                    pm_serialnumber = p.Value.ToString();
                                }
                                else
                                {
                                    pm_serialnumber = "";
                                }
                            }
                            // PartNumber is often padded with trailing spaces by the module, and
                            // the value is kept as it is.
                            if (p.Name == "PartNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    pm_partnumber = p.Value.ToString();
                                }
                                else
                                {
                                    pm_partnumber = "";
                                }
                            }
                            // Attributes is a numeric value written as its decimal text.
                            if (p.Name == "Attributes")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    pm_attr = p.Value.ToString();
                                }
                                else
                                {
                                    pm_attr = "";
                                }

                            }
                            if (p.Name == "Speed")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Speed is copied as the raw number WMI reports, without a
                                    // unit suffix.
                                    pm_speed = p.Value.ToString();
                                }
                                else
                                {
                                    pm_speed = "";
                                }
                            }
                            if (p.Name == "BankLabel")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }

                        }

                    }
                    // Group order is name, serialnum, partnum, speed, attr. The tag names are
                    // shorter than the variable names.
                    xmldata = xmldata + "<group>" +
                                "<pm_name>" + pm_name + "</pm_name>" +
                                "<pm_serialnum>" + pm_serialnumber + "</pm_serialnum>" +
                                "<pm_partnum>" + pm_partnumber + "</pm_partnum>" +
                                "<pm_speed>" + pm_speed + "</pm_speed>" +
                                "<pm_attr>" + pm_attr + "</pm_attr>" +
                                "</group>";

                }
                // The closing tag is appended after all modules.
                xmldata = xmldata + "</physicalmemory>";


                // The collection is disposed inside the using block, before the searcher.
                physicalmemory.Dispose();
            }
            // Returns only the memory fragment.
            return xmldata;
        }
        /// <summary>
        /// Builds a &lt;bios&gt; element with one &lt;group&gt; per Win32_BIOS instance and
        /// returns it. There is normally one instance.
        /// </summary>
        public static string BIOS()
        {
            // Opening tag. Zero instances give <bios></bios>.
            string xmldata = "<bios>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");

            // These variables are not reset between instances, which only matters if WMI returns
            // more than one BIOS instance.
            string bios_name = "";
            // bios_description is filled from Description and written to bios_info.
            string bios_description = "";
            // bios_manufacturer is filled from Manufacturer and written to bios_manufac.
            string bios_manufacturer = "";
            // bios_serialnumber is filled from SerialNumber and written to bios_srn.
            string bios_serialnumber = "";
            // bios_status is filled from Status.
            string bios_status = "";


            // Win32_BIOS normally returns a single instance, so the result normally has one group.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection bios = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in bios)
                {


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // The property names tested below each write a different variable, so property
                    // order does not matter.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // A null or empty property leaves its variable at the starting empty
                        // string on the first instance.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                // Name goes to bios_name.
                                bios_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                // Description goes to the bios_info element, not to one named
                                // description.
                                bios_description = p.Value.ToString();
                            }
                            if (p.Name == "Manufacturer")
                            {
                                // Manufacturer goes to bios_manufac.
                                bios_manufacturer = p.Value.ToString();
                            }
                            if (p.Name == "SystemName")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }
                            // The BIOS SerialNumber is the system serial that the firmware
                            // reports, and it is written into bios_srn.
                            if (p.Name == "SerialNumber")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    bios_serialnumber = p.Value.ToString();
                                }
                                else
                                {
                                    bios_serialnumber = "";
                                }
                            }
                            if (p.Name == "Status")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Status text, such as OK, goes to bios_status.
                                    bios_status = p.Value.ToString();
                                }
                                else
                                {
                                    bios_status = "";
                                }

                            }


                        }

                    }
                    // Group order is name, manufac, srn, info, status, which differs from the
                    // order in which the variables are declared.
                    xmldata = xmldata + "<group>" +
                                "<bios_name>" + bios_name + "</bios_name>" +
                                "<bios_manufac>" + bios_manufacturer + "</bios_manufac>" +
                                "<bios_srn>" + bios_serialnumber + "</bios_srn>" +
                                "<bios_info>" + bios_description + "</bios_info>" +
                                "<bios_status>" + bios_status + "</bios_status>" +
                                "</group>";

                }
                // The closing tag is appended after the loop.
                xmldata = xmldata + "</bios>";


                // The collection is disposed inside the using block, before the searcher.
                bios.Dispose();
            }
            // Returns only the BIOS fragment.
            return xmldata;
        }
        /// <summary>
        /// Builds a &lt;display&gt; element with one &lt;group&gt; per Win32_DesktopMonitor
        /// instance and returns it. The class can list fewer or more monitors
        /// than are physically attached.
        /// </summary>
        public static string DesktopMonitor()
        {
            // Opening tag. Zero monitors give <display></display>.
            string xmldata = "<display>";

            string timenow = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss");
            // These are shared across monitors and never reset, so a monitor without
            // MonitorManufacturer reuses the previous one's value.
            string dc_name = "";
            // dc_mfg is filled from MonitorManufacturer and written to dm_manufa.
            string dc_mfg = "";
            // dc_desp is filled from Description and written to dm_desp.
            string dc_desp = "";
            // dc_status is filled from Status and written to dm_status.
            string dc_status = "";

            // Each Win32_DesktopMonitor instance becomes one group.
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DesktopMonitor"))
            {

                // Get runs the query. The collection is disposed explicitly after the closing tag.
                ManagementObjectCollection DesktopMonitor = searcher.Get();

                string mgtObjectName = string.Empty;
                foreach (ManagementObject mgtObject in DesktopMonitor)
                {


                    try
                    {
                        // Same Name fallback as in the other builders.
                        mgtObjectName = mgtObject["Name"].ToString();
                    }
                    catch
                    {
                        mgtObjectName = mgtObject.ToString();
                    }


                    int propertyCount = mgtObject.Properties.Count;

                    // Each tested property writes its own variable, so property order does not
                    // affect the output.
                    foreach (PropertyData p in mgtObject.Properties)
                    {

                        // Example: if the first monitor reports a MonitorManufacturer and the
                        // second reports none, both groups show the first monitor's value.
                        if (p.Value != null && p.Value.ToString() != "")
                        {



                            switch (p.Value.GetType().ToString())
                            {
                                case "System.String[]":
                                    string str = "";
                                    foreach (string tmpStr in (string[])p.Value)
                                    {
                                        str = str + tmpStr + " ";
                                    }
                                    break;
                                case "System.UInt16[]":
                                    string sint16 = "";
                                    foreach (UInt16 tmpsint16 in (UInt16[])p.Value)
                                    {
                                        sint16 = sint16 + tmpsint16.ToString() + " ";
                                    }
                                    break;
                                case "System.UInt32[]":
                                    string sint32 = "";
                                    foreach (UInt32 tmpsint32 in (UInt32[])p.Value)
                                    {
                                        sint32 = sint32 + tmpsint32.ToString() + " ";
                                    }
                                    break;
                                default:
                                    p.Value.ToString();
                                    break;
                            }

                            if (p.Name == "Name")
                            {
                                // Name goes to dm_name.
                                dc_name = p.Value.ToString();
                            }
                            if (p.Name == "Description")
                            {
                                // Description goes to dm_desp.
                                dc_desp = p.Value.ToString();
                            }
                            // The manufacturer here comes from MonitorManufacturer, not the
                            // generic Manufacturer property.
                            if (p.Name == "MonitorManufacturer")
                            {
                                dc_mfg = p.Value.ToString();
                            }

                            if (p.Name == "SystemName")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    p.Value.ToString();
                                }
                            }
                            if (p.Name == "Status")
                            {
                                if (p.Value.ToString() != "")
                                {
                                    // Status goes to dm_status unchanged.
                                    dc_status = p.Value.ToString();
                                }
                                else
                                {
                                    dc_status = "";
                                }

                            }


                        }

                    }
                    // The tags use the dm_ prefix while the variables use dc_. The order is name,
                    // desp, manufa, status.
                    xmldata = xmldata + "<group>" +
                               "<dm_name>" + dc_name + "</dm_name>" +
                               "<dm_desp>" + dc_desp + "</dm_desp>" +
                               "<dm_manufa>" + dc_mfg + "</dm_manufa>" +
                                "<dm_status>" + dc_status + "</dm_status>" +
                                "</group>";

                }
                // The closing tag is appended after all monitors.
                xmldata = xmldata + "</display>";


                // The collection is disposed explicitly here. The using block only disposes the
                // searcher.
                DesktopMonitor.Dispose();
            }
            // Returns only the display fragment, with one group per monitor instance that WMI
            // returned.
            return xmldata;
        }
    }
}
