# Stand-in for the third-party script snils_extract_data.py, which can't be had: it reads the
# image with Tesseract and prints each SNILS number found in the text, one a line.
import argparse
import re
import subprocess
import sys

parser = argparse.ArgumentParser()
parser.add_argument("-i", dest="image", required=True)
parser.add_argument("-t", dest="tesseract", required=True)
args = parser.parse_args()

run = subprocess.run([args.tesseract, args.image, "stdout"], capture_output=True, text=True)
if run.returncode != 0:
    sys.exit(run.stderr)
numbers = re.findall(r"\d{3}-\d{3}-\d{3} \d{2}", run.stdout)
print("\n".join(numbers) if numbers else "SNILS not found")
