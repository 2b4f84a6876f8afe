#!/usr/bin/env bash
# Makes a folder of updates for the UpdateService stand-in: bash make-updates.sh <folder>
# (build stubs/InstallationManager first: the Manager.exe stand-in is served as an update).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mgr=$here/../../stubs/InstallationManager/Manager/bin/Debug/net48
mkdir -p "$1" && d=$(cd "$1" && pwd) && tmp=$(mktemp -d)
mkdir -p "$d/Manager/20.2/Installation" "$d/Manager/20.2.5" "$d/AppServer/20.2" "$d/AutoUpgradeAppServer/20.2.5" "$d/AutoUpgrade/20.2" "$tmp/Tools" "$tmp/Installation"
echo "Installation Manager 20.2 notes" > "$d/Manager/20.2/ReadMe.txt"
cp "$mgr/Manager.exe" "$d/Manager/20.2/Installation/"
echo "tool" > "$tmp/Tools/Tool.txt"
echo "Hotfix 20.2.5" > "$d/Manager/20.2.5/Hotfix.txt"
echo "Application server 20.2 notes" > "$d/AppServer/20.2/AppServer.txt"
echo "<AutoUpgradeAppServer Version=\"20.2.5\" />" > "$d/AutoUpgradeAppServer/20.2.5/AutoUpgradeAppServer.xml"
cp "$mgr/Manager.exe" "$mgr/NoUAC.Manager.exe" "$here/AutoUpgradeAnswerFile.xml" "$tmp/Installation/"
(cd "$tmp" && 7z a -bd -bso0 "$d/Manager/20.2/Tools.7z" Tools && 7z a -bd -bso0 "$d/AutoUpgrade/20.2/Installation.7z" Installation)
rm -rf "$tmp"
