/*
 * Shared enums that give names to integers used across the program: wizard steps, tree view
 * sections, tree image indices that also serve as node kinds, and column positions in the Ports,
 * Devices, Folders and data item tables. FormDeleting dispatches on ImgList_TreeView values,
 * picking a dataset table from a node's image index. Several enums reserve a value outside their
 * normal range to mark an unknown or absent entry.
 */
using System;
using System.Windows.Forms;
using Advantech.CompOPC;

namespace AdamOPC
{
    /// <summary>
    /// Steps run from 0 to 7, and Non = 999 lies well outside that range as a value meaning no
    /// step.
    /// </summary>
    public enum Step_ActiveForm
    {
        Initial = 0,
        fChooseType = 1,
        fDeviceSetting = 2,
        f4XXXDIO_Mod = 3,
        f4XXXAIO_Conv = 4,
        f4XXXAIO_Mod = 5,
        f5kSlots = 6,
        f5kSlotsFinish = 7,
        Non = 999
    }

    /// <summary>
    /// Positions 0 to 5 of the tree's top-level sections.
    /// </summary>
    public enum Idx_TreeView
    {
        AddrSpace   = 0,        
        Conversions = 1,
        DeviceParameters = 2,
        SimulationSignals = 3,
        AlarmDefinitions = 4,
        Templates = 5        
    }

    /// <summary>
    /// A node's image index doubles as its kind. For example, an item with image 3 is deleted from
    /// the Devices table. Folders have Close and Open images, and deletion matches only the Close
    /// values (4, 17, 19), while data items are recognised by AIOChOff (6) together with their
    /// parent's image.
    /// </summary>
    public enum ImgList_TreeView
    {
        Default             = 0,
        Ports               = 1,
        AddrSpaceRoot       = 2,
        Devices             = 3,
        FolderClose         = 4,
        FolderOpen          = 5,
        AIOChOff            = 6,
        AIOChOn             = 7,
        DIOChOff            = 8,
        DIOChOn             = 9,
        ConversionsRoot     = 10,
        Conversions         = 11,
        SimulationRoot      = 12,
        Simulation          = 13,
        TemplatesRoot       = 14,
        Template1FoldersRoot= 15,
        Template2FoldersRoot= 16,
        Template1FolderClose= 17,
        Template1FolderOpen = 18,
        Template2FolderClose= 19,
        Template2FolderOpen = 20,
        /// <summary>
        /// New entries run from 21 to 30 and 33, 37 and 38, with the section roots interleaved
        /// between them.
        /// </summary>
        NewPort             = 21,
        NewDevice           = 22,
        NewFolder           = 23,
        NewDataItem         = 24,
        NewConversion       = 25,
        NewSimulationSignal = 26,
        NewTemplate1Root    = 27,
        NewTemplate2Root    = 28,
        NewTemplate1Folder  = 29,
        NewTemplate2Folder  = 30,
        DeviceParametersRoot= 31,
        DeviceParameters    = 32,
        NewDeviceParameters = 33, 
        AlarmRoot           = 34,
        AlarmLimit          = 35,
        AlarmDigital        = 36, 
        NewAlarmLimit       = 37, 
        NewAlarmDigital     = 38
    }

    /// <summary>
    /// Column indices are stored as bytes, so Unknown = 255 is the largest value the type allows
    /// and lies past every real column.
    /// </summary>
    public enum IdxCol_Ports : byte
    {
        ID                  = 0,
        ParentID            = 1,
        Name                = 2,
        Sequence            = 3,
        Simulate            = 4,
        TransmissionMode    = 5,
        FileName            = 6,
        BaudRate            = 7,
        ByteSize            = 8,
        OutxCtsFlow         = 9,
        ParityChecking      = 10,
        ParityScheme        = 11,
        RtsControl          = 12,
        StopBits            = 13,
        Unknown             = 255,
    }

    public enum IdxCol_Devices : byte
    {
        ID                  = 0,
        ParentID            = 1,
        Name                = 2,
        Sequence            = 3,
        Simulate            = 4,
        Address             = 5,
        Type                = 6,
        Parameters          = 7,
        ReadTimeout         = 8,
        WriteTimeout        = 9,
        TimeoutsToSuspend   = 10,
        SuspendPeriod       = 11,
        MaxMergeBits        = 12,
        MaxMergeWords       = 13,
        UseTemplateSimple   = 14,
        TemplateIDSimple    = 15,
        UseTemplateParam    = 16,
        TemplateIDParam     = 17,
        StartingAddressBase = 18,
        Unknown             = 255,
    }

    public enum IdxCol_Folders : byte
    {
        /// <summary>
        /// RecursiveParentID at 2 shifts Name to 3 here, whereas Ports and Devices keep Name at 2,
        /// so indices are not interchangeable between tables.
        /// </summary>
        ID                  = 0,
        ParentID            = 1,
        RecursiveParentID   = 2,
        Name                = 3,
        Sequence            = 4,
        Simulate            = 5,
        UseTemplateSimple   = 6,
        TemplateIDSimple    = 7,
        UseTemplateParam    = 8,
        TemplateIDParam     = 9,
        StartingAddressBase = 10,
        Unknown             = 255,
    }

    public enum IdxCol_DataItems : byte
    {
        /// <summary>
        /// Columns 0 to 36; a new column must be added before Unknown and keep the numbers in step
        /// with the table layout.
        /// </summary>
        ID                      = 0,
        ParentID                = 1,
        Name                    = 2,
        Sequence                = 3,
        Monitor                 = 4,
        Simulate                = 5,
        SimulationSignal        = 6,
        Vector                  = 7,
        VectorLowerBound        = 8,
        VectorNumElements       = 9,
        Manual                  = 10,
        ManualValue             = 11,
        UseConversion           = 12,
        Conversion              = 13,
        EUUnits                 = 14,
        Description             = 15,
        CloseLabel              = 16,
        OpenLabel               = 17,
        DefDisplay              = 18,
        FgColor                 = 19,
        BkColor                 = 20,
        Blink                   = 21,
        BMPFile                 = 22,
        SoundFile               = 23,
        HTMLFile                = 24,
        AVIFile                 = 25,
        LocationType            = 26,
        StartingAddress         = 27,
        BitField                = 28,
        BitNumber               = 29,
        BitCount                = 30,
        ModbusType              = 31,
        DataLength              = 32,
        GenerateAlarms          = 33,
        MessagePrefix           = 34,
        DigitalAlarmDefinition  = 35,
        LimitAlarmDefinition    = 36,
        Unknown                 = 255,
    }
    
    /// <summary>
    /// The six data item tables, matching the six that DeleteOne chooses among by the parent node's
    /// image index.
    /// </summary>
    public enum DataItemsType
    {
        DataItemsRoot       = 0,
        DataItems           = 1,
        Template1DataItemsRoot = 2,
        Template1DataItems  = 3,
        Template2DataItemsRoot = 4,
        Template2DataItems  = 5
    }
}
