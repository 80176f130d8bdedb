#!/bin/bash
# Starts DPMWinPEDesktop under "xvfb-run mono" against its stand-ins, for one job:
#   run-winpe.sh probe|backup|restore|error|cancel [run folder]
# probe, backup, restore: the server hands out that job (backup and restore: disks 1 and 2);
# error: the server answers the backup's CMDENQ with a scenario error; cancel: the server cancels
# a 2-disk backup at 40%. The run folder (default: a new /tmp/winpe-<job>.XXXXXX) holds
#   app/       the program (copied from bin/$CONFIGURATION/net48) with GetDPMServerIP.exe,
#              Winftc.exe, DismWrapper.exe, network.bat and winprobe.ps1 beside it
#   bin/       cmd.exe, powershell, powershell.exe (first on PATH)
#   server/    the management server's share: FD-Linux/config/BackupRestoreConfWinPE.ini,
#              upload/winpedpmupload/winpedpmupload.list (upload of the zipped logs),
#              upload/diskprobe, dpmshare/ (the CIFS share of the images)
#   disks/     the machine's disks (disk1, disk2), sysdrive/ (%systemdrive%), registry/ (Mono's)
#   job.ini    the peers' job, machine.ini the model and serial number
#   peers.log  what the BootNic and backup/restore peers received and sent (stubs/WinPEPeers)
#   tools.log  what the tools were asked, app.out the program's output, result its end:
#              reboot (wpeutil reboot was asked for), dialog (the error dialog is open), ended, timeout
# The peers listen on 127.0.0.1:26502 and 26501 (WINPE_BOOTNIC_PORT, WINPE_BKRES_PORT).
# WINPE_TIMEOUT (seconds, default 180) bounds the run; WINPE_SHOTS=1 saves a screenshot of the
# screen every second in shots/ (needs xwd and convert: Debian x11-apps and imagemagick).
# Needs mono, xvfb with xauth (xvfb-run) and x11-utils (xwininfo).
set -eu
HERE=$(cd "$(dirname "$0")" && pwd)

if [ "${1:-}" = --inside ]; then
    # Under xvfb-run: run the program until it ends (reboot), shows its error dialog, or times out.
    RUN=$2
    cd "$RUN/app"
    mono DPMWinPEDesktop.exe > "$RUN/app.out" 2>&1 &
    app=$!
    result=timeout
    end=$((SECONDS + ${WINPE_TIMEOUT:-180}))
    n=0
    while [ $SECONDS -lt $end ]; do
        if [ -n "${WINPE_SHOTS:-}" ]; then
            n=$((n + 1))
            xwd -root -silent | convert xwd:- "$RUN/shots/$(printf %03d $n).png" || true
        fi
        if ! kill -0 $app 2>/dev/null; then result=ended; break; fi
        if xwininfo -root -tree 2>/dev/null | grep -q '"DPMWinPEDesktop Failed."'; then
            result=dialog
            sleep 1
            [ -z "${WINPE_SHOTS:-}" ] || xwd -root -silent | convert xwd:- "$RUN/shots/dialog.png" || true
            break
        fi
        sleep 1
    done
    kill $app 2>/dev/null || true
    wait $app 2>/dev/null || true
    if [ $result = ended ] && grep -q '^cmd wpeutil reboot' "$RUN/tools.log" 2>/dev/null; then result=reboot; fi
    echo $result > "$RUN/result"
    exit 0
fi

JOB=${1:?usage: run-winpe.sh probe|backup|restore|error|cancel [run folder]}
case $JOB in probe|backup|restore|error|cancel) ;; *) echo "unknown job $JOB" >&2; exit 2;; esac
RUN=${2:-$(mktemp -d "/tmp/winpe-$JOB.XXXXXX")}
RUN=$(mkdir -p "$RUN" && cd "$RUN" && pwd)
ROOT=$(dirname "$HERE")
STUBS=$ROOT/stubs
CONF=${CONFIGURATION:-Debug}
APP=$HERE/bin/$CONF/net48
PEERS=$STUBS/WinPEPeers/bin/$CONF/net48/WinPEPeers.exe
GETIP=$STUBS/GetDPMServerIP/bin/$CONF/net48/GetDPMServerIP.exe
for project in WinPEPeers GetDPMServerIP; do
    exe=$STUBS/$project/bin/$CONF/net48/$project.exe
    [ -f "$exe" ] && [ -f "$APP/DPMWinPEDesktop.exe" ] || dotnet build -c "$CONF" "$STUBS/$project" > "$RUN/build.out"
done
BOOTNIC_PORT=${WINPE_BOOTNIC_PORT:-26502}
BKRES_PORT=${WINPE_BKRES_PORT:-26501}

# The machine: the program with its tools, the shell tools on PATH, its disks and system drive.
rm -rf "$RUN"/{app,bin,server,disks,sysdrive,registry,shots}
rm -f "$RUN"/{peers.log,tools.log,netuse,dism.state,result}
mkdir -p "$RUN"/{app,bin,sysdrive,registry,shots,disks/disk1,disks/disk2}
cp -r "$APP"/. "$RUN/app/"
cp "$GETIP" "$STUBS/Winftc/Winftc.exe" "$STUBS/DismWrapper/DismWrapper.exe" \
   "$STUBS/WinPECmd/network.bat" "$STUBS/WinPEPowerShell/winprobe.ps1" "$RUN/app/"
cp "$STUBS/WinPECmd/cmd.exe" "$RUN/bin/"
cp "$STUBS/WinPEPowerShell/powershell" "$RUN/bin/powershell"
cp "$STUBS/WinPEPowerShell/powershell" "$RUN/bin/powershell.exe"
chmod +x "$RUN"/bin/* "$RUN"/app/{Winftc.exe,DismWrapper.exe,network.bat}
printf '%s\n' ServerIPAddress=127.0.0.1 BOOTNICPortNumber=$BOOTNIC_PORT FTUnicastNumber=26508 \
    BKRESPortNumber=$BKRES_PORT > "$RUN/app/GetDPMServerIP.ini"
printf '%s\n' "Model=Stand-in PC 100" "SerialNumber=SN-0001" > "$RUN/machine.ini"
echo "WinPE setup log" > "$RUN/sysdrive/setupact.log"
echo "disk 1 system" > "$RUN/disks/disk1/boot.ini"
mkdir -p "$RUN/disks/disk2/data" && echo "disk 2 data" > "$RUN/disks/disk2/data/a.txt"

# The server's share.
mkdir -p "$RUN"/server/{FD-Linux/config,upload/winpedpmupload,upload/diskprobe,dpmshare}
printf '%s\n' "# client tuning for WinPE" UnicastSendTimeoutSec=30 UnicastRecvTimeoutSec=30 DispIntervalTimes=1 \
    DiskCheckTimeoutSec=600 ProgressRetryTimesForPE=3 ProgressIntervalTimeForPE=1 \
    ProgressToSvrRetryTimesForPE=2 ProgressToSvrIntervalTimesForPE=1 RebootAfterErrorForPE=0 \
    > "$RUN/server/FD-Linux/config/BackupRestoreConfWinPE.ini"
printf '%s\n' "#BaseDirectory" DPMWinPEDesktop.log network.log "#SystemDrive" "*.log" \
    > "$RUN/server/upload/winpedpmupload/winpedpmupload.list"
if [ $JOB = restore ]; then
    # Images of an earlier backup; the disks hold other data until the restore.
    for d in 1 2; do
        mkdir -p "$RUN/image$d/etc" && echo "restored disk $d" > "$RUN/image$d/etc/restored.txt"
        tar -C "$RUN/image$d" -czf "$RUN/server/dpmshare/pc01_disk$d.wim" . && rm -r "$RUN/image$d"
    done
fi

# The job the server hands out.
{
    echo "BootNicPort=$BOOTNIC_PORT"
    echo "BkresPort=$BKRES_PORT"
    echo "Disks=1,2"
    echo "Images=images\\pc01_disk1.wim,images\\pc01_disk2.wim"
    echo 'Share=\\127.0.0.1\dpmshare'
    echo "Compress=1"
    case $JOB in
    probe) echo "Operation=probe" ;;
    restore) echo "Operation=restore" ;;
    error) echo "Operation=backup"; echo "Error=No space left for the image (容量不足)." ;;
    cancel) echo "Operation=backup"; echo "CancelAt=40" ;;
    *) echo "Operation=backup" ;;
    esac
} > "$RUN/job.ini"

mono "$PEERS" "$RUN/job.ini" "$RUN/peers.log" > "$RUN/peers.out" 2>&1 &
peers=$!
for _ in $(seq 50); do grep -q LISTENING "$RUN/peers.log" 2>/dev/null && break; sleep 0.2; done
grep -q LISTENING "$RUN/peers.log" || { echo "peers did not start: $(cat "$RUN/peers.out")" >&2; kill $peers; exit 1; }

export WINPE_RUN=$RUN MONO_IOMAP=all MONO_REGISTRY_PATH=$RUN/registry systemdrive=$RUN/sysdrive
export PATH=$RUN/bin:$PATH
xvfb-run -a -s "-screen 0 1024x768x24" "$HERE/run-winpe.sh" --inside "$RUN" || true
kill $peers 2>/dev/null || true
wait $peers 2>/dev/null || true
echo "$JOB: $(cat "$RUN/result" 2>/dev/null || echo failed) ($RUN)"
