/* Stand-in for ConfigManagerInterface.dll, the native config manager: a blank library, since
 * CwaConfigMgrUtils only loads it and never calls into it. */
