<?xml version="1.0" encoding="UTF-8" standalone="no"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:my="http://schemas.microsoft.com/office/infopath/2003/myXSD/2026-01-01T00:00:00" xmlns:xd="http://schemas.microsoft.com/office/infopath/2003" xmlns:xsf="http://schemas.microsoft.com/office/infopath/2003/solutionDefinition">
	<xsl:output method="html" indent="no"/>
	<xsl:template match="my:myFields">
		<html>
			<head>
				<meta http-equiv="Content-Type" content="text/html"></meta>
			</head>
			<body>
				<div>Title: <span class="xdTextBox" hideFocus="1" title="" xd:binding="my:title" tabIndex="0" xd:xctname="PlainText" xd:CtrlId="CTRL1" style="WIDTH: 300px"><xsl:value-of select="my:title"/></span></div>
				<div>Quantity: <span class="xdTextBox" hideFocus="1" title="" xd:binding="my:quantity" tabIndex="0" xd:xctname="PlainText" xd:CtrlId="CTRL2" xd:datafmt="&quot;number&quot;,&quot;numDigits:0;negativeOrder:1;&quot;" xd:boundProp="xd:num" style="WIDTH: 100px"><xsl:value-of select="my:quantity"/></span></div>
				<div>Price: <span class="xdTextBox" hideFocus="1" title="" xd:binding="my:price" tabIndex="0" xd:xctname="PlainText" xd:CtrlId="CTRL3" xd:datafmt="&quot;number&quot;,&quot;numDigits:auto;negativeOrder:1;&quot;" xd:boundProp="xd:num" style="WIDTH: 100px"><xsl:value-of select="my:price"/></span></div>
				<div>Approved: <input class="xdBehavior_Boolean" title="" type="checkbox" tabIndex="0" xd:binding="my:approved" xd:xctname="CheckBox" xd:CtrlId="CTRL4" xd:boundProp="xd:value" xd:offValue="false" xd:onValue="true"><xsl:if test="my:approved = &quot;true&quot;"><xsl:attribute name="CHECKED">CHECKED</xsl:attribute></xsl:if></input></div>
				<xsl:apply-templates select="my:address" mode="_1"/>
				<div>
					<object class="xdActiveX" hideFocus="1" classid="clsid:08e623d3-bead-4bd3-8401-eff51fd754ce" contentEditable="false" tabStop="true" xd:xctname="{08E623D3-BEAD-4BD3-8401-EFF51FD754CE}" xd:CtrlId="CTRL8" xd:binding="my:sig1" tabIndex="0" style="WIDTH: 200px; HEIGHT: 80px"></object>
					<object class="xdActiveX" hideFocus="1" classid="clsid:08e623d3-bead-4bd3-8401-eff51fd754ce" contentEditable="false" tabStop="true" xd:xctname="{08E623D3-BEAD-4BD3-8401-EFF51FD754CE}" xd:CtrlId="CTRL9" xd:binding="my:sig2" tabIndex="0" style="WIDTH: 200px; HEIGHT: 80px"></object>
				</div>
			</body>
		</html>
	</xsl:template>
	<xsl:template match="my:address" mode="_1">
		<div class="xdSection xdRepeating" title="" xd:xctname="Section" xd:CtrlId="CTRL5" tabIndex="-1">
			<div>Street: <span class="xdTextBox" hideFocus="1" title="" xd:binding="my:street" tabIndex="0" xd:xctname="PlainText" xd:CtrlId="CTRL6" style="WIDTH: 300px"><xsl:value-of select="my:street"/></span></div>
			<div>City: <span class="xdTextBox" hideFocus="1" title="" xd:binding="my:city" tabIndex="0" xd:xctname="PlainText" xd:CtrlId="CTRL7" style="WIDTH: 200px"><xsl:value-of select="my:city"/></span></div>
			<div>Country: <span class="xdTextBox" hideFocus="1" title="" xd:binding="@my:country" tabIndex="0" xd:xctname="PlainText" xd:CtrlId="CTRL10" style="WIDTH: 200px"><xsl:value-of select="@my:country"/></span></div>
		</div>
	</xsl:template>
</xsl:stylesheet>
