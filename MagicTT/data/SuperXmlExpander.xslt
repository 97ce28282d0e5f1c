<?xml version="1.0" encoding="utf-8"?>
<!-- Expander: an element carrying ref gets the attributes it lacks and the children of the
     *.RESOURCE whose id that ref names; everything else is copied as it is. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="no"/>
  <xsl:key name="resource" match="*[substring(name(), string-length(name()) - 8) = '.RESOURCE']" use="@id"/>

  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>

  <xsl:template match="*[@ref]">
    <xsl:variable name="element" select="."/>
    <xsl:variable name="resource" select="key('resource', @ref)"/>
    <xsl:copy>
      <xsl:for-each select="$resource/@*[name() != 'id']">
        <xsl:if test="not($element/@*[name() = name(current())])">
          <xsl:copy/>
        </xsl:if>
      </xsl:for-each>
      <xsl:apply-templates select="@*"/>
      <xsl:apply-templates select="$resource/node()"/>
      <xsl:apply-templates select="node()"/>
    </xsl:copy>
  </xsl:template>
</xsl:stylesheet>
