#!/bin/bash
# Stand-in for network.bat, the script in DPMWinPEDesktop's folder that it runs through cmd.exe to
# write the machine's network settings into the log file named by its argument.
{ ip addr 2>/dev/null || cat /proc/net/dev; } > "$1"
