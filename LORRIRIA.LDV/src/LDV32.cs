namespace LORRIRIA.LDV
{
    /// <summary>
    /// This command is an enumeration that refers to the second byte of an installation command (command byte plus 
    /// specific command code that defines the install type. All install commands use resource codes and subcommand 
    /// codes. You can specify the resource code and enter the subcommand code to specify configuration settings.
    /// </summary>
    public enum InstallResource : byte
    {
        /// <summary>
        /// Represents the <see cref="LORRIRIA.LDV.InstallCommand.AppNvRemove"/> resource type.
        /// </summary>
        Node = 0x01,
        /// <summary>
        /// Represents a domains resource type for use with <see cref="LORRIRIA.LDV.InstallCommand.AppUpdateNvInfo"/>.
        /// </summary>
        Domain = 0x02,
        /// <summary>
        /// Represents an address resource type for use with <see cref="LORRIRIA.LDV.InstallCommand.AppUpdateNvInfo"/>.
        /// </summary>
        Address = 0x03,
        /// <summary>
        /// Represents an NV Definition resource type for use with <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/>,
        /// <see cref="LORRIRIA.LDV.InstallCommand.AppNvRemove"/>, or <see cref="LORRIRIA.LDV.InstallCommand.AppQueryNvInfo"/>.
        /// </summary>
        NvDef = 0x04,
        /// <summary>
        /// Represents an NV Configuration resource type for use with <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/>.
        /// </summary>
        NvConfig = 0x05,
        /// <summary>
        /// Represents an Alias Configuration resource type for use with <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/>.
        /// </summary>
        AliasConfig = 0x06,
    }

    /// <summary>
    /// Command that are available in the install category.  These commands are used for configuring Neurons
    /// via the lonworks network and NodeBuilder.
    /// </summary>
    public enum InstallCommand : byte
    {
        /// <summary>
        /// To identify which Neuron is connected directly to the host in NodeBuilder, you enter this command 
        /// to flash the service LED on the Neuron until you specify otherwise (the flashing is blinking). 
        /// This subcommand has no arguments.
        /// </summary>
        AppWink         = 0x00,
        /// <summary>
        /// This command tells the Neuron that either application or network configuration information is follow
        /// in new file.
        /// </summary>
        AppInstall      = 0x01,
        /// <summary>
        /// This command is used to dynamically define network variables and aliases over the network.
        /// </summary>
        /// <remarks>
        /// To define network variables and aliases, enter the command code followed by the resource code and subcommand code.
        /// </remarks>
        AppNvDefine     = 0x02,
        /// <summary>
        /// This command is used to dynamically remove network variables and aliases over the network.
        /// </summary>
        /// <remarks>
        /// This command is used for both network variables and aliases.  The second byte used with this command can either use
        /// <see cref="LORRIRIA.LDV.InstallResource.NvDef"/> or <see cref="LORRIRIA.LDV.InstallResource.Node"/>
        /// </remarks>
        AppNvRemove     = 0x03,
        /// <summary>
        /// This command queries the number of network variables defined in a non-configured node.
        /// </summary>
        /// <remarks>
        /// This command also queries the definition of a network variable and returns the data value of a network 
        /// variable. You can query an un-configured node to determine the size of its network variable subsystem, 
        /// to request the size of specified network variable or a network variable itself.
        /// </remarks>
        AppQueryNvInfo  = 0x04,
        /// <summary>
        /// This command is used to query node specific information from a node using a network connection.
        /// </summary>
        /// <remarks>
        /// This command uses the second byte and then follows with the subcommand code.  You use one of these three resource codes:
        /// 
        ///     01   Requests the state of the application of the specified node.
        ///     02   Requests the status (clone word) of the node application.
        ///     03   Requests the service pin message code of the node.
        ///     
        /// <para>Variouse <see cref="LORRIRIA.LDV.Messages.UnprocessedNvMsg"/> messages are returned.</para>
        /// </remarks>
        AppQueryNodeInfo = 0x05,
        /// <summary>
        /// This command updates configuration for domains, address table, and network variable
        /// </summary>
        /// <remarks>
        /// First byte will be <see cref="LORRIRIA.LDV.Command.Install"/>, second byte will be one of the following
        /// <see cref="LORRIRIA.LDV.InstallResource"/> resource types: Domain, Address, or NvConfig.
        /// </remarks>
        AppUpdateNvInfo = 0x06,
        /// <summary>
        /// Get all network management command that are specific to the node, and are not defined as a part of the LDV body 
        /// of network management commands.
        /// </summary>
        NmGetCapabilityInfo = 0x07,
        /// <summary>
        /// This command sets the information for network variables.  Information in the message loaded into the node's 
        /// RAM; is lost on reset or power cycle.
        /// </summary>
        /// <remarks>
        /// Network Management command that sets the information for network variables. The information in the message 
        /// is loaded into the node's RAM. The information is lost on reset of power cycle.
        /// </remarks>
        NmSetNv         = 0x08,
        /// <summary>
        /// Initialize the network variable object within a specified node.  This done only when you are defining network 
        /// variables in real time using <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/>  specify <see cref="LORRIRIA.LDV.InstallResource.NvDef"/> 
        /// or <see cref="LORRIRIA.LDV.InstallResource.NvConfig"/>
        /// </summary>
        /// <remarks>
        /// This command indicates to the node's application layer that all current network variable data is erased. 
        /// This is used only when you are defining network variables in real time using the CMD_INSTALL by setting 
        /// Resource to DefineNV and DefineNV Config.
        /// </remarks>
        NmInitialize    = 0x20,
        /// <summary>
        /// Only used when defining network variables in real time using <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/>, 
        /// using <see cref="LORRIRIA.LDV.InstallResource.NvDef"/> or <see cref="LORRIRIA.LDV.InstallResource.NvConfig"/>.
        /// 
        /// This message sets a network variable to the new variable's default value and set status bit.
        /// </summary>
        NmCreate        = 0x21,
        /// <summary>
        /// Only used when defining network variables in real time using <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/>, 
        /// using <see cref="LORRIRIA.LDV.InstallResource.NvDef"/> or <see cref="LORRIRIA.LDV.InstallResource.NvConfig"/>.
        /// 
        /// This removes a network variable.
        /// </summary>
        NmRemove        = 0x22,
        /// <summary>
        /// Set a network variable to a new variable's value.
        /// </summary>
        NmSet           = 0x23,
        /// <summary>
        /// Get a network variable to a new variable's value.
        /// </summary>
        NmGet           = 0x24,
        /// <summary>
        /// Refresh the node's inputs that are configured for refresh.
        /// </summary>
        NmUpdate        = 0x25,
        /// <summary>
        /// Enumerate network variables within a node.
        /// </summary>
        NmEnumerate     = 0x26,
        /// <summary>
        /// This command setups authenticated communications over the network by defining a key to use on a
        /// node before you unable authentication in the address table or network variable configuration
        /// using the <see cref="LORRIRIA.LDV.InstallCommand.AppNvDefine"/> or <see cref="LORRIRIA.LDV.Command.UpdateNvConfig"/> 
        /// commands.
        /// </summary>
        NmSetAuth = 0x81,
    }
}
