@echo off
rem Target setup: installs the chosen components and adds a group to the local
rem Remote Desktop Users group.
rem Usage: JALDANIXTarget.cmd DoroPDF Reader Flash Java RDPGroup [GroupName]
rem Each flag is 1 to install or add, 0 to skip. Installers are taken from the
rem folder of this script: DoroPDF.exe, AdbeRdr.exe, install_flash_player.exe and
rem jre.exe.
setlocal
set HERE=%~dp0

if "%~1"=="1" call :install DoroPDF "%HERE%DoroPDF.exe" /VERYSILENT /NORESTART
if "%~2"=="1" call :install Reader "%HERE%AdbeRdr.exe" /sAll /rs
if "%~3"=="1" call :install Flash "%HERE%install_flash_player.exe" -install
if "%~4"=="1" call :install Java "%HERE%jre.exe" /s
if "%~5"=="1" if not "%~6"=="" (
  echo Adding %~6 to the Remote Desktop Users group
  net localgroup "Remote Desktop Users" "%~6" /add
)
endlocal
exit /b 0

:install
if not exist %2 (
  echo %1: installer %2 not found
  exit /b 1
)
echo Installing %1
%2 %3 %4
exit /b %errorlevel%
