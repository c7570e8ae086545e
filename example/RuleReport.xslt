<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text"/>
  <xsl:template match="/WELRIRIX/RULE">
    <xsl:value-of select="AGENCY"/>
    <xsl:text>&#10;Rule </xsl:text>
    <xsl:value-of select="NAME"/> (<xsl:value-of select="CATEGORY"/>), code <xsl:value-of select="CODE"/>
    <xsl:text>&#10;</xsl:text>
    <xsl:for-each select="PARAMETERS/PARAMETER">
      <xsl:text>  </xsl:text>
      <xsl:value-of select="@ORDER"/>. <xsl:value-of select="NAME"/>
      <xsl:text>&#10;</xsl:text>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
