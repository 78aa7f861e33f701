namespace Talrovel.Schemagenerator
{
	/// <summary>
	/// Teilstreckendaten einer Leitung: Länge und Anzahl Krümmungen (oder aus der Zeichnung)
	/// </summary>
	public class SectionData
	{
		public double m_dLength;
		public int m_nAngleCount;
		/// <summary>
		/// Länge und Krümmungen werden aus der Zeichnung ermittelt
		/// </summary>
		public bool m_bLengthFromDrawing;
		public bool m_bEditabble;
		public SectionType m_sectionType;

		public SectionData()
		{
			m_dLength = 0.0;
			m_nAngleCount = 0;
			m_bLengthFromDrawing = true;
			m_bEditabble = true;
			m_sectionType = SectionType.SC_NONE;
		}

		public void Copy(SectionData copyFrom)
		{
			m_dLength = copyFrom.m_dLength;
			m_nAngleCount = copyFrom.m_nAngleCount;
			m_bLengthFromDrawing = copyFrom.m_bLengthFromDrawing;
			m_bEditabble = copyFrom.m_bEditabble;
			m_sectionType = copyFrom.m_sectionType;
		}

		/// <summary>
		/// true, wenn die Teilstreckendaten von der Vorgabe abweichen (vom Anwender eingegeben)
		/// </summary>
		public bool Changed()
		{
			SectionData sectionDataDefault = new SectionData();
			return m_bLengthFromDrawing != sectionDataDefault.m_bLengthFromDrawing
				|| m_dLength != sectionDataDefault.m_dLength
				|| m_nAngleCount != sectionDataDefault.m_nAngleCount;
		}
	}
}
