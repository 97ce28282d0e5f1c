<?xml version="1.0" encoding="utf-8"?>
<!-- Inheritor: an element below the root that has no h or no w takes it from its nearest
     ancestor that has one; everything else is copied as it is. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no"/>

  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>

  <xsl:template match="*[parent::*]">
    <xsl:copy>
      <xsl:if test="not(@h) and ancestor::*[@h]">
        <xsl:attribute name="h"><xsl:value-of select="ancestor::*[@h][1]/@h"/></xsl:attribute>
      </xsl:if>
      <xsl:if test="not(@w) and ancestor::*[@w]">
        <xsl:attribute name="w"><xsl:value-of select="ancestor::*[@w][1]/@w"/></xsl:attribute>
      </xsl:if>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
