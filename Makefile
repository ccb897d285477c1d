src/bin/TelerikFilteringTEst.dll: src/Default.aspx.cs src/bin/Telerik.Web.UI.dll
	mcs -t:library -r:System.Web -r:src/bin/Telerik.Web.UI.dll -out:$@ $<

src/bin/Telerik.Web.UI.dll: stubs/Telerik.Web.UI.cs
	mkdir -p src/bin
	mcs -t:library -r:System.Web -out:$@ $<

start: src/bin/TelerikFilteringTEst.dll
	fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 & nginx -c $(CURDIR)/nginx.conf -g 'daemon off;'

test: src/bin/TelerikFilteringTEst.dll
	bash test.sh
