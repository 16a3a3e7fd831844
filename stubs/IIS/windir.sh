#!/usr/bin/env bash
# Lays out a fake %windir% folder holding what IIS and Windows give the installer helpers
# (IIS is not rebuilt):
#   System32/inetsrv/MetaBase.xml                  IIS 6 metabase with one IIsMimeMap (read and
#                                                  written by UpdateMimetype)
#   System32/inetsrv/config/applicationHost.config IIS 7+ pools and sites (read by the
#                                                  Microsoft.Web.Administration stand-in, Installer1)
#   System32/iisreset                              the iisreset stand-in (run by "cmd /c iisreset")
#   Microsoft.NET/Framework{,64}/v4.0.30319/aspnet_regiis.exe   stand-in (run by 005)
# Usage: stubs/IIS/windir.sh <folder>   (existing files in <folder> are overwritten)
# Prints the environment to run the helpers with; for example:
#   eval "$(stubs/IIS/windir.sh /tmp/win)"
#   mono UpdateMimetype/bin/Debug/net48/UpdateMimetype.exe
#   mono AfeterRegisterFWIIS/bin/Debug/net48/AfeterRegisterFWIIS.exe
#   cd KioskoSuperNOMINA.Web/src/bin && HOME=/tmp/h mono $IIS/InstallUtil/bin/Debug/net48/InstallUtil.exe \
#       '/TDIR=/tmp/app//' /VDIR=KioskoSuperNOMINA KioskoSuperNOMINA.Web.dll
set -euo pipefail
[ $# -eq 1 ] || { echo "usage: $0 <folder>" >&2; exit 2; }
IIS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
mkdir -p "$1"
WIN="$(cd "$1" && pwd)"

REGIIS=""
for c in Debug Release; do
  f="$IIS/AspNetRegIis/bin/$c/net48/aspnet_regiis.exe"
  [ -f "$f" ] && { REGIIS="$f"; break; }
done
if [ -z "$REGIIS" ]; then
  dotnet build "$IIS/AspNetRegIis" -nologo -v q >&2
  REGIIS="$IIS/AspNetRegIis/bin/Debug/net48/aspnet_regiis.exe"
fi

mkdir -p "$WIN/System32/inetsrv/config"
cp "$IIS/iisreset" "$WIN/System32/iisreset"
for fw in Framework Framework64; do
  mkdir -p "$WIN/Microsoft.NET/$fw/v4.0.30319"
  cp "$REGIIS" "$WIN/Microsoft.NET/$fw/v4.0.30319/aspnet_regiis.exe"
done

# IIS 6 keeps every MIME type of the server in the MimeMap attribute of the IIsMimeMap node
# (Location /LM/MimeMap), one "extension,type" per line, under configuration/MBProperty.
cat >"$WIN/System32/inetsrv/MetaBase.xml" <<'XML'
<?xml version ="1.0"?>
<configuration xmlns="urn:microsoft-catalog:XML_Metabase_V64_0">
<MBProperty>
<IIS_Global	Location ="."
		SessionKey="496344627000000022000000400000001b5f7e3e5f1ea8c6b9a7c1a6f7b2e2c1"
	>
</IIS_Global>
<IIsComputer	Location ="/LM"
		EnableEditWhileRunning="0"
		MaxBandwidth="4294967295"
	>
</IIsComputer>
<IIsMimeMap	Location ="/LM/MimeMap"
		MimeMap=".css,text/css
			.gif,image/gif
			.htm,text/html
			.html,text/html
			.jpg,image/jpeg
			.js,application/x-javascript
			.pdf,application/pdf
			.png,image/png
			.txt,text/plain
			.xml,text/xml
			.zip,application/x-zip-compressed"
	>
</IIsMimeMap>
<IIsWebService	Location ="/LM/W3SVC"
		AppPoolId="DefaultAppPool"
	>
</IIsWebService>
</MBProperty>
</configuration>
XML

# IIS 7+: the default site with the kiosk's application (made by the setup's web folder) on the
# default pool; registering ASP.NET 4 (aspnet_regiis -i) adds the ASP.NET v4.0 pools.
cat >"$WIN/System32/inetsrv/config/applicationHost.config" <<'XML'
<?xml version="1.0" encoding="UTF-8"?>
<configuration>
  <system.applicationHost>
    <applicationPools>
      <add name="DefaultAppPool" />
    </applicationPools>
    <sites>
      <site name="Default Web Site" id="1">
        <application path="/">
          <virtualDirectory path="/" physicalPath="%SystemDrive%\inetpub\wwwroot" />
        </application>
        <application path="/KioskoSuperNOMINA" applicationPool="DefaultAppPool">
          <virtualDirectory path="/" physicalPath="%SystemDrive%\inetpub\wwwroot\KioskoSuperNOMINA" />
        </application>
      </site>
    </sites>
  </system.applicationHost>
</configuration>
XML

echo "export windir='$WIN'"
echo "export PATH='$IIS':\"\$PATH\""
echo "export MONO_IOMAP=all"
