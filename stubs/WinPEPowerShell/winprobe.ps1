# Placeholder for winprobe.ps1, the disk probe script of the WinPE image that DPMWinPEDesktop runs
# from its folder through "powershell". The powershell stand-in beside it does the probe itself.
